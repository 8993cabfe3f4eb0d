using UnityEngine;

/// <summary>
/// A fish's silhouette in the water: it shows for visibleTime out of every period seconds, or
/// all the time while ShowAlways is set.
/// </summary>
public class FishSilhouette : MonoBehaviour
{
    public GameObject shape;
    public float period = 4f;
    public float visibleTime = 1f;

    private bool showAlways;
    private float offset;

    public bool ShowAlways
    {
        set { showAlways = value; }
    }

    private void Start()
    {
        offset = Random.value * period;
    }

    private void Update()
    {
        shape.SetActive(showAlways || (Time.time + offset) % period < visibleTime);
    }
}
