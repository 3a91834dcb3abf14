/*
 * Places each object at a random point inside rect in its parent's local space, ignoring the
 * index.
 */
using UnityEngine;
using SELDELOR;

public class _GameObjectsRectRandomLayout : _GameObjectsLayout {
	public Rect rect;

	void Start () {
		LayOut();
	}

	public override void LayOut (int unitIndex, GameObject unit)
	{
		unit.transform.localPosition = RectHelper.RandomPoint(rect);
	}
}
