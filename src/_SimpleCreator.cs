/*
 * Component creator that instantiates a fresh copy of its prefab on each New and destroys non-null
 * objects on Delete, so it reuses nothing.
 */
using UnityEngine;
using SELDELOR;

public class _SimpleCreator : MonoBehaviour, ICreator<GameObject> {
    public GameObject prefab;

    void Awake() {
    }

    public GameObject New() {
        return GameObject.Instantiate(prefab);
    }

    public void Delete(GameObject o) {
        if (o != null) {
            GameObject.Destroy(o);
        }
    }
}
