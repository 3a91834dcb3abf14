/*
 * Keeps the first object with this component alive across scene loads and destroys any later copy,
 * using a static flag shared by all instances.
 */
using UnityEngine;

public class _DontDestroyOnLoad : MonoBehaviour {
	protected static bool loaded = false;
	// Use this for initialization
	void Start () {
		if(loaded){
			Destroy(gameObject);
		}else{
			loaded = true;
			DontDestroyOnLoad(gameObject);
		}
	}
}
