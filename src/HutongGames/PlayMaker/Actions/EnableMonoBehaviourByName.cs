/*
 * A state action whose enter, exit, update and reset overrides all have empty bodies.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	public class EnableMonoBehaviourByName : FsmStateAction {
		public override void OnEnter() {
		}

		public override void OnExit() {
		}

		public override void Reset() {
		}

		public override void OnUpdate() {
			
		}

	}
}
