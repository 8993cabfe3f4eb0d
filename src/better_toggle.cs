using UnityEngine;
using UnityEngine.UI;

public class better_toggle : MonoBehaviour
{
    public GameObject place1;
    public bool isActive;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame, so place1 follows the toggle even when isOn changes without events.
        isActive = gameObject.GetComponent<Toggle>().isOn;

        place1.SetActive(isActive);
    }
}
