/*
 * Abstract layout that positions one object given its index; the collection to lay out is held in
 * objects. LayOut() places every object of that collection in enumeration order.
 */
using UnityEngine;

public abstract class _GameObjectsLayout : MonoBehaviour {
	public _GameObjectCollection objects;

	protected virtual void LayOut(){

		if(objects != null){
			int i = 0;
			foreach(var o in objects)
				LayOut(i++,o);
		}
	}

	public abstract void LayOut(int index,GameObject go);
}
