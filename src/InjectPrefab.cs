using UnityEngine;

/// <summary>
/// Places an instance of a shared prefab at this spot when it wakes.
/// </summary>
public class InjectPrefab : MonoBehaviour
{
    public GameObject prefab;

    public GameObject InjectedInstance { get; private set; }

    private void Awake()
    {
        InjectedInstance = Instantiate(prefab, transform, false);
    }
}
