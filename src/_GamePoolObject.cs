/*
 * Abstract MonoBehaviour base whose subclasses must implement Initialize and Uninitialize.
 */
using UnityEngine;

public abstract class _GamePoolObject : MonoBehaviour {
	public abstract void Initialize();
	public abstract void Uninitialize();
}
