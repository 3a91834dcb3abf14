/*
 * Places each object at a random point inside rect in its parent's local space, ignoring the
 * index.
 */
using UnityEngine;
using SELDELOR;

public class _GameObjectsRectRandomLayout : _GameObjectsLayout {
	public Rect rect;

	void Start () {
		if(objects != null){
			int i = 0;
			foreach(var o in objects)
				LayOut(i++,o);
		}
	}

	public override void LayOut (int unitIndex, GameObject unit)
	{
		unit.transform.localPosition = RectHelper.RandomPoint(rect);
	}
}
