/*
 * Pools clones of a prefab. With the default ObjectLoader, New activates a queued clone or
 * instantiates a new one, and Delete deactivates the object and queues it for reuse instead of
 * destroying it.
 */
using UnityEngine;
using SELDELOR;

public class GameObjectPool : ICreator<GameObject> {
	private GameObject prefab = null;
	private Pool<GameObject> pool = null;

	public GameObjectPool(GameObject _prefab) : this(_prefab, new ObjectLoader()) {}
	public GameObjectPool(ICreator<GameObject> cache) : this(cache, new ObjectLoader()) {}

	public GameObjectPool(GameObject _prefab, IInitializer<GameObject> initializer) {
		this.prefab = _prefab;
		ObjectInstantiater<GameObject> instantiater = new ObjectInstantiater<GameObject>(this.prefab);
		Buffer<GameObject> creator = new Buffer<GameObject>(instantiater);
		this.pool = new Pool<GameObject>(creator, initializer);
	}

	/// <summary>
	/// Here the creator is used as given, with no Buffer in front, so whether objects are reused
	/// depends on what its Delete does.
	/// </summary>
	public GameObjectPool(ICreator<GameObject> cache, IInitializer<GameObject> initializer) {
		this.pool = new Pool<GameObject>(cache, initializer);
	}

	public GameObject New() {
		return this.pool.New();
	}

	public void Delete(GameObject o) {
		this.pool.Delete(o);
	}
}
