/*
 * A pooled gem tells its center of its life: Initialize adds the gem to the center collection and
 * Uninitialize removes it, so the center holds the live gems.
 */
using UnityEngine;

public class _GemCenterDelegate : _GamePoolObject {
	public _GameObjectCollection center;

	public override void Initialize() {
		if (center != null) {
			center.Add(gameObject);
		}
	}

	public override void Uninitialize() {
		if (center != null) {
			center.Remove(gameObject);
		}
	}
}
