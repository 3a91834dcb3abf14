/*
 * PlayMaker action that calls Initialize on the target's _GemCenterDelegate and then finishes; it
 * does nothing when the target or that component is missing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	public class GamePoolInitializeObject : FsmStateAction {
		[RequiredField]
		public FsmOwnerDefault gameObject;

		public override void OnEnter() {
			GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go != null) {
				_GemCenterDelegate d = go.GetComponent<_GemCenterDelegate>();
				if (d != null) {
					d.Initialize();
				}
			}

			Finish();
		}

		public override void Reset() {
			gameObject = null;
		}
	}
}
