/*
 * On enable, resizes this image to keep its sprite's height-to-width ratio, matching either the
 * root's height or width: a 100×200 sprite (ratio 2) at own width 500 on a 1080×1920 root gives
 * 1000 < 1920, so 960×1920.
 */
using UnityEngine;

public class AutoScaleBackground : MonoBehaviour {
	void OnEnable ()
	{
		if(GetComponent<RectTransform>())
			{
				Sprite sprite = GetComponent<UnityEngine.UI.Image>().sprite;
				Rect rect = sprite.textureRect;
				float aspect = rect.height/rect.width;
			
				Rect ownRect = GetComponent<RectTransform>().rect;
				float widthBasedHeight = ownRect.width*aspect;
			
				Vector2 desigSize = transform.root.GetComponent<RectTransform>().sizeDelta;
				if(widthBasedHeight < desigSize.y)
				{
					float widtOfObject = desigSize.y/aspect;
					GetComponent<RectTransform>().sizeDelta = new Vector2(widtOfObject,desigSize.y);
				}else{
					GetComponent<RectTransform>().sizeDelta = new Vector2(desigSize.x,desigSize.x*aspect);
				}
			}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
