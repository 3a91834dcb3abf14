/*
 * Every frame sets the main camera's orthographic size so that its view is exactly width world
 * units wide at any aspect ratio.
 */
using UnityEngine;


public class _FixedViewRectWidth : MonoBehaviour {
	public float width = 100;
	void Start () {
		Adjust();
	}


	void Adjust ()
	{
		// E.g. width 100 at a 16:9 aspect gives height 56.25 and size 28.125.
		var h = width / Camera.main.aspect;
		Camera.main.orthographicSize = h * 0.5f;
	}


	void Update ()
	{
		Adjust();
	}
}
