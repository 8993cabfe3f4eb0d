/*
 * Each frame after Init, drives each room card's Animator "Blend" by the card's distance from the
 * scroll's current position.
 */
using UnityEngine;
using System;

public class RoomScalingAnimation : MonoBehaviour
{
	public SnappingScroll snappingScroll;
	private  bool isInit = false;


	public void Init()
	{
		isInit = true;
	}


	// Update is called once per frame
	void Update () 
	{
		if ( !isInit ) return;

		// Converts the normalized scroll position into a pixel offset within the content width.
		float pos = snappingScroll.scroll.content.rect.width * snappingScroll.scroll.horizontalNormalizedPosition;
		for ( int i=0; i<snappingScroll.scroll.content.childCount; i++ )
		{
			float dist = Math.Abs(pos-snappingScroll.points[i]*snappingScroll.scroll.content.rect.width);
			// Blend is the distance measured in steps. With width 1000 and stepSize 0.25, a card
			// at point 0.5 gets 0 at position 0.5 and 1 at position 0.75. Each child needs a
			// matching points entry and an Animator.
			snappingScroll.scroll.content.GetChild(i).GetComponent<Animator>().SetFloat("Blend", dist/(snappingScroll.stepSize * snappingScroll.scroll.content.rect.width));
		}
	}
}
