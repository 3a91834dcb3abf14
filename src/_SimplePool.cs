/*
 * Component that builds a GameObjectPool from its prefab in Awake and forwards New and Delete to
 * it; it logs an error if either is called before Awake.
 */
using UnityEngine;
using SELDELOR;

public class _SimplePool : MonoBehaviour, ICreator<GameObject> {
    public GameObject prefab;
    private GameObjectPool pool = null;

	void Awake() {
        // prefab is read only here, so later changes to it do not reach the pool.
        pool = new GameObjectPool(prefab);
    }

    public GameObject New() {
        GameObject go = null;
        if (pool != null) {
            go = pool.New();
        }
        else {
            Debug.LogError("pool cannot be null!");
        }

        return go;
    }

    public void Delete(GameObject o) {
        if (pool != null) {
            pool.Delete(o);
        }
        else {
            Debug.LogError("pool cannot be null!");
        }
    }
}
