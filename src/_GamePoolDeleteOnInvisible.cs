/*
 * Returns this GameObject to _GamePool under type once no camera renders it any more.
 */
using UnityEngine;

public class _GamePoolDeleteOnInvisible : MonoBehaviour {
	public _GamePool.Type type;

    public _GamePoolDeleteOnInvisible() {
	}
    
	void OnBecameInvisible() {
		MonoSingleton<_GamePool>.Instance.Delete(type, gameObject);
	}
}
