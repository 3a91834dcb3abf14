/*
 * PlayMaker action that takes an object of the chosen type from _GamePool, positions it, parents
 * it if asked and stores it in storeObject, all within one frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions {
	public class GamePoolNew : FsmStateAction {
		[RequiredField]
		[ObjectType(typeof(_GamePool.Type))]
		public FsmEnum objectType;
		public FsmOwnerDefault relative;
		public FsmVector3 position;
		public FsmGameObject parent;

		public FsmGameObject storeObject;

		public override void OnEnter() {
			GameObject o = MonoSingleton<_GamePool>.Instance.New((_GamePool.Type)objectType.Value);
			if (o != null) {
				GameObject r = Fsm.GetOwnerDefaultTarget(relative);
				// With a relative object, position is an offset from it: relative at (2,0,0) plus
				// position (0,1,0) gives (2,1,0).
				if (r != null) {
					o.transform.position = r.transform.position + position.Value;
				}
				else {
					o.transform.position = position.Value;
				}

				if (parent != null && parent.Value != null) {
					o.transform.parent = parent.Value.transform;
				}
			}

			// This is written even when New gave null, which clears storeObject.
			storeObject.Value = o;

			Finish();
		}

		public override void Reset() {
			storeObject = null;
			relative = null;
			position = null;
			objectType = null;
		}
	}
}
