/*
 * Helpers that reach a component or the Transform through an FSM game-object variable, returning
 * null when either the wrapper or its value is null.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	public static class Extensions {
		public static T GetComponent<T>(this FsmGameObject go) where T : class {
			T result = default(T);
			if (go != null) {
				var g = go.Value;
				if (g != null) {
					result = g.GetComponent<T>();
				}
			}
			return result;
		}

		public static Transform GetTransform(this FsmGameObject go) {
			Transform result = null;
			if (go != null) {
				var g = go.Value;
				if (g != null) {
					result = g.transform;
				}
			}
			return result;
		}
	}
}
