/*
 * At Start, places each object in the collection at startPos plus gap times its index, in
 * enumeration order.
 */
using UnityEngine;
using UnityEngine.UI;

public class _GameObjectsLinearLayout : _GameObjectsLayout {
	public Vector2 startPos;
	public Vector2 gap;
	
	// Use this for initialization
	void Start () {
		LayOut();
	}

	public override void LayOut (int unitIndex, GameObject unit)
	{
		// E.g. startPos (0,0) and gap (2,0) put index 3 at (6,0); the Vector2 becomes a Vector3
		// with z 0.
		unit.transform.localPosition = startPos + gap * unitIndex;
	}
}
