/*
 * Each frame draws a debug ray from this object along a direction taken from its own right or up
 * axis, using the chosen length and colour.
 */
using UnityEngine;

public class _DebugDrawOrientationRay : MonoBehaviour {
	public enum Orientation{
		right,
		left,
		up,
		down
	}
	public Orientation orientation = Orientation.right;
	public float length = 10;
	public Color color = Color.white;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		var p = transform.up;
		switch(orientation){
		case Orientation.right:
			p = transform.right;
			break;
		case Orientation.left:
			p = -transform.right;
			break;
		case Orientation.up:
			p = transform.up;
			break;
		case Orientation.down:
			p = -transform.up;
			break;
		}

        // The transform axes have length one, so the length field is the ray length in world
        // units.
        Debug.DrawRay(transform.position, p * length,color);
    }
}
