/*
 * PlayMaker action that declares required speed, speed span and two output float fields; every
 * callback body is empty, so it changes nothing and never calls Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions {
	public class RandomMissileSpeeds : FsmStateAction {
		[RequiredField]
		public FsmFloat speed;
		[RequiredField]
		public FsmFloat speedSpan;
		[RequiredField]
		public FsmFloat storeSpeed;
		[RequiredField]
		public FsmFloat storeRotationSpeed;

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
