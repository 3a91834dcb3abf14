/*
 * PlayMaker action that spawns count objects of the chosen type from _GamePool at random points
 * within radius of center and finishes after the last one. When interval is set it waits that many
 * seconds between spawns; with interval None nothing yields, so every spawn and Finish happen
 * inside OnEnter.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System.Collections;

namespace HutongGames.PlayMaker.Actions {
	public class GamePoolRandomNewInCircle : FsmStateAction {
		[RequiredField]
		[ObjectType(typeof(_GamePool.Type))]
		public FsmEnum objectType;
		[RequiredField]
		public FsmVector3 center;
		[RequiredField]
		public FsmFloat radius;
		[RequiredField]
		public FsmInt count;

		public FsmFloat interval;

		private Coroutine coroutine = null;

		public override void OnEnter() {
			this.coroutine = StartCoroutine(Gen());
		}

		IEnumerator Gen() {
			int n = count.Value;
			for (int i = 0; i < n; i++) {
				GameObject o = MonoSingleton<_GamePool>.Instance.New((_GamePool.Type)objectType.Value);
				if (o != null) {
					// insideUnitCircle gives only x and y, so after scaling and the cast each
					// object keeps center's z and lies on a disc in the XY plane.
					o.transform.position = this.center.Value + (Vector3)(Random.insideUnitCircle * this.radius.Value);
				}
				Debug.Log("...gen gem: " + i);

				if (interval.IsNone == false) {
					yield return new WaitForSeconds(interval.Value);
				}
			}
			Debug.Log("...n: " + n);

			Finish();
		}

		public override void OnExit() {
			// Leaving the state early stops the coroutine, so spawns that are still pending are
			// dropped.
			if (this.coroutine != null) {
				StopCoroutine(this.coroutine);
				this.coroutine = null;
			}

			Debug.Log("...GamePoolRandomNewInCircle exit: ");
		}

		public override void Reset() {
			objectType = null;
			center = null;
			radius = null;
			count = null;
			interval = null;
			this.coroutine = null;
		}
	}
}
