/*
 * PlayMaker action that each frame lerps the follower toward the target with t = deltaTime ×
 * speed; at 60 fps and speed 20 it closes a third of the remaining gap per frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions {
	public class tFollow : FsmStateAction {
		public FsmGameObject follower;
		public FsmGameObject target;
		public float speed = 20;

		private Transform fTransform;
		private Transform tTransform;

		public override void OnEnter() {
			this.fTransform = follower.Value.transform;
			this.tTransform = target.Value.transform;
		}

		public override void Reset() {
		}

		public override void OnUpdate() {
			fTransform.position = Vector3.Lerp(fTransform.position, tTransform.position, Time.deltaTime * speed);
		}
	}
}
