/*
 * Stretches its RectTransform to fill the screen and toggles ToggleMenu on a double click: each
 * click adds one to clicCount, which drains by elapsed time each frame.
 */
using UnityEngine;
using UnityEngine.UI;


public class better_button : MonoBehaviour
{
    public GameObject ToggleMenu;
    public float clicCount;


    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(OnClic);

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
    }

    // Update is called once per frame
    void Update()
    {
        //Double-click
        if (clicCount > 0)
        {
            clicCount -= Time.deltaTime;
        }
        else
        {
            clicCount = 0;
        }

        // Two clicks close together push the count above 1: clicks 0.5 s apart give about 0.5,
        // then 1.5, which toggles the menu; clicks 1 s or more apart never do.
        if (clicCount > 1)
        {
            ToggleMenu.SetActive(!ToggleMenu.activeSelf);

            clicCount = 0;
        } 
    }

    void OnClic()
    {
        clicCount++;
    }
}
