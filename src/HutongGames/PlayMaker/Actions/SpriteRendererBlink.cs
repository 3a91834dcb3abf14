/*
 * Blinks a sprite by switching its alpha between two values on timers inside a coroutine. Entering
 * records the current alpha and starts the coroutine, which finishes the action after the loop
 * count. Leaving the state stops it and can restore the recorded alpha.
 */
using System.Collections;
using UnityEngine;
using SELDELOR;


namespace HutongGames.PlayMaker.Actions {
	public class SpriteRendererBlink : FsmStateAction {

		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmFloat startAlpha = 1f;

		[RequiredField]
		public FsmFloat endAlpha = 0f;

		[RequiredField]
		public FsmFloat interval1;

		[RequiredField]
		public FsmFloat interval2;

		[RequiredField]
		public FsmInt loops;

		public bool restoreAlphaWhenExit = true;

		private SpriteRenderer renderer;

		private float initAlpha;

		private Coroutine coroutine;

		// Executed whenever we get to this action in the FSM
		public override void OnEnter()	{
			var owner = Fsm.GetOwnerDefaultTarget (gameObject);
			if (owner != null) {
				renderer = owner.GetComponent<SpriteRenderer> ();
				if (renderer != null) {
					initAlpha = renderer.color.a;
					coroutine = StartCoroutine (Do ());
				}
			}
			// With no owner or renderer no coroutine exists, so the action finishes at once.
			if (coroutine == null) {
				Finish ();
			}
		}

		IEnumerator Do() {
			// A negative count blinks until the state exits. Each pass lasts interval1 plus
			// interval2, so 3 loops of 0.1 and 0.2 s take 0.9 s and end on endAlpha.
			for (var i = 0; i < loops.Value || loops.Value < 0; i++) {
				renderer.ChangeAlpha (startAlpha.Value);
				yield return new WaitForSeconds (interval1.Value);
				renderer.ChangeAlpha (endAlpha.Value);
				yield return new WaitForSeconds (interval2.Value);
			}
			Finish ();
		}

		public override void OnExit() {
			if (coroutine != null) {
				StopCoroutine (coroutine);
				coroutine = null;
			}
			if (restoreAlphaWhenExit && renderer != null) {
				renderer.ChangeAlpha(initAlpha);
			}
		}

		public override void Reset() {
			gameObject = null;
			startAlpha = 1f;
			endAlpha = 0f;
			interval1 = null;
			interval2 = null;
			renderer = null;
			loops = null;
			initAlpha = 1f;
			coroutine = null;
			restoreAlphaWhenExit = true;
		}
	}
}
