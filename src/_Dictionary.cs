/*
 * A dictionary that sits on a game object, so several components can share one set of entries by
 * pointing at the same component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class _Dictionary<TKey, TValue> : MonoBehaviour, IEnumerable<KeyValuePair<TKey, TValue>>
{
	private Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();

	public TValue this[TKey key] {
		get { return dictionary[key]; }
		set { dictionary[key] = value; }
	}

	public bool TryGetValue(TKey key, out TValue value) {
		return dictionary.TryGetValue(key, out value);
	}

	public bool Remove(TKey key) {
		return dictionary.Remove(key);
	}

	public void Clear() {
		dictionary.Clear();
	}

	public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() {
		return dictionary.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator() {
		return GetEnumerator();
	}
}
