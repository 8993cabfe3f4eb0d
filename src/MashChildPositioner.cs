/*
 * Holds a RectTransform at the world position it had in Awake and at the inspector rotation,
 * restoring both every frame and recording the current position.
 */
using UnityEngine;

public class MashChildPositioner : MonoBehaviour
{
	public Vector3 position;
	public Vector3 curPos;
	public Quaternion rotation;


	private RectTransform rt;

	void Awake()
	{
		rt = gameObject.GetComponent<RectTransform>();
		this.position = rt.position;
		rt.rotation = rotation;
	}
	
	// Update is called once per frame
	void Update () 
	{
		curPos = rt.position;

		if( this.position != rt.position )
		{
			rt.position = this.position;
		}

		rt.rotation = rotation;
	}
}
