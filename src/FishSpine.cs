using UnityEngine;

/// <summary>
/// Swings the spine bones of a swimming fish, faster as the fish's speed curve rises.
/// </summary>
public class FishSpine : MonoBehaviour
{
    public Transform[] bones = new Transform[0];
    public float amplitude = 15f;
    public float frequency = 6f;
    public float boneDelay = 0.5f;

    private float phase;

    public void Move(float speedModifier)
    {
        phase += Time.deltaTime * frequency * speedModifier;
        for (int i = 0; i < bones.Length; i++)
        {
            bones[i].localRotation = Quaternion.Euler(0f, Mathf.Sin(phase - i * boneDelay) * amplitude, 0f);
        }
    }

    /// <summary>
    /// The model holds no spine settings, so the spine keeps its own.
    /// </summary>
    public void FillBehaviourModel(FishBehaviourModel fishBehaviour)
    {
    }
}
