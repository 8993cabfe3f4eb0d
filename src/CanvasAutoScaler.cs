using UnityEngine;

public class CanvasAutoScaler : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{
		float aspect = GetComponent<Canvas>().worldCamera.aspect;
		// Only screens narrower than 9:16 are changed. Example: width 720 at aspect 0.5 becomes a
		// reference height of 1440.
		if(aspect < 9.0f/16.0f)
			{
				Vector2 desigSize = GetComponent<UnityEngine.UI.CanvasScaler>().referenceResolution;
				desigSize.y = desigSize.x/aspect;
				GetComponent<UnityEngine.UI.CanvasScaler>().referenceResolution = desigSize;
			}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
