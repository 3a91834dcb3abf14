/*
 * Instantiates the prefab chosen by index, clamped to the array; e.g. index 7 with 3 prefabs uses
 * the last one.
 */
using UnityEngine;

public class _SimplePrefabsGameObjectCreator : _GameObjectCreator {
	
	public GameObject[] prefabs;
	public Transform parent;
	public int index;
	public override GameObject Create ()
	{
		int ci = Mathf.Clamp(index,0,prefabs.Length - 1);
		return Instantiate<GameObject>(prefabs[ci],parent);
	}
	
	public override void Destroy (GameObject o)
	{
		Object.Destroy(o);
	}
	
}
