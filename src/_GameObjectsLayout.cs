/*
 * Abstract layout that positions one object given its index; the collection to lay out is held in
 * objects.
 */
using UnityEngine;

public abstract class _GameObjectsLayout : MonoBehaviour {
	public _GameObjectCollection objects;

	public abstract void LayOut(int index,GameObject go);
}
