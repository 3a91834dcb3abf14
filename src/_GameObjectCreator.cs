/*
 * Abstract factory component; subclasses decide how objects are made and disposed of, e.g. by
 * instantiating them or by using a pool.
 */
using UnityEngine;

public abstract class _GameObjectCreator : MonoBehaviour {

	public abstract GameObject Create();
	public abstract void Destroy(GameObject o);
}
