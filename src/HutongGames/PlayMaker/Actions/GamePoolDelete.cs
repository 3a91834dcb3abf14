/*
 * PlayMaker action that, on entering its state, returns the target GameObject to the shared
 * _GamePool under the chosen type and finishes in the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions {
	public class GamePoolDelete : FsmStateAction {
		[RequiredField]
		public FsmOwnerDefault gameObject;
		[RequiredField]
		[ObjectType(typeof(_GamePool.Type))]
		public FsmEnum objectType;

		public override void OnEnter() {
			GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
			MonoSingleton<_GamePool>.Instance.Delete((_GamePool.Type)objectType.Value, go);

			Finish();
		}

		public override void Reset() {
			gameObject = null;
			objectType = null;
		}
	}
}
