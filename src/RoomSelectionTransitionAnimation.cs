/*
 * Holds an Animator reference; its Start and Update do nothing.
 */
using UnityEngine;

public class RoomSelectionTransitionAnimation : MonoBehaviour
{
	public Animator animator;

	void Start () 
	{
	}

	void Update()
	{
	}
}
