/*
 * Creates objects by instantiating one prefab under parent, or at the scene root when parent is
 * null, and removes them with Object.Destroy.
 */
using UnityEngine;

public class _SimpleGameObjectCreator : _GameObjectCreator {

	public GameObject prefab;
	public Transform parent;

	public override GameObject Create ()
	{
		return Instantiate<GameObject>(prefab,parent);
	}

	public override void Destroy (GameObject o)
	{
		Object.Destroy(o);
	}
}
