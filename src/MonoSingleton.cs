/*
 * Static holder; Instance returns whatever a subclass stored in instance, and null until one does.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T:class
{
	/// <summary>
	/// 单例.
	/// </summary>
	protected static T instance = null;

	public static T Instance{
		get{
			return instance;
		}
	}
}
