using UnityEngine;
using UnityEngine.UI;

public class FPSCounter : MonoBehaviour
{

    float FPS = 0;
    float roundFPS = 0;
    float timePassed;
    string FPSText;
    Text textCanvas;

    // Start is called before the first frame update
    void Start()
    {
        textCanvas = gameObject.GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        FPS += 1;
        timePassed += Time.deltaTime;

        // Frames are averaged over at least one second, so 62 frames in 1.03 s shows 60.
        // Subtracting one carries the overshoot into the next window.
        if (timePassed >= 1)
        {
            FPS = FPS / timePassed;
            roundFPS = Mathf.Round(FPS);
            FPSText = roundFPS.ToString();
            textCanvas.text = FPSText;
            timePassed-=1;
            FPS = 0;
        }
    }
}
