/*
 * Takes objects of one pool type from the shared _GamePool and gives them back to it on Destroy.
 * New objects are moved under parent when it is set.
 */
using UnityEngine;

public class _SimplePoolCreator : _GameObjectCreator {
	public _GamePool.Type type;
	public GameObject parent;
	
	public override GameObject Create ()
	{
		GameObject g = MonoSingleton<_GamePool>.Instance.New(type);
		if(g != null && parent != null){
			// Setting transform.parent keeps the object's world position.
			g.transform.parent = parent.transform;
		}
		return g;
	}
	
	public override void Destroy (GameObject o)
	{
		MonoSingleton<_GamePool>.Instance.Delete(type,o);
	}
}
