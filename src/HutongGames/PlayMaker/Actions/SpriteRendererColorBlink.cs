/*
 * Blinks a sprite between two colours in a coroutine started on entering the state, and finishes
 * the action after the set number of loops. Leaving the state stops the coroutine but restores no
 * colour.
 */
using System.Collections;
using UnityEngine;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions {
	public class SpriteRendererColorBlink : FsmStateAction {

		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmColor color1 = Color.white;

		[RequiredField]
		public FsmColor color2 = Color.black;

		[RequiredField]
		public FsmFloat interval;

		[RequiredField]
		public FsmInt loops;

		private SpriteRenderer spriteRenderer;

		private Coroutine coroutine;

		// Executed whenever we get to this action in the FSM
		public override void OnEnter()	{
			var owner = Fsm.GetOwnerDefaultTarget (gameObject);
			if (owner != null) {
				spriteRenderer = owner.GetComponent<SpriteRenderer> ();
				if (spriteRenderer != null) {
					coroutine = StartCoroutine (Do ());
				}
			}
			// Without an owner or renderer there is nothing to blink, so the action finishes at
			// once.
			if (coroutine == null) {
				Finish ();
			}
		}

		IEnumerator Do() {
			// Negative loops run until the state exits. Both halves wait interval, so 2 loops at
			// 0.5 s take 2 s and leave color2 shown.
			for (var i = 0; i < loops.Value || loops.Value < 0; i++) {
				spriteRenderer.color = color1.Value;
				yield return new WaitForSeconds (interval.Value);
				spriteRenderer.color = color2.Value;
				yield return new WaitForSeconds (interval.Value);
			}
			Finish ();
		}

		public override void OnExit() {
			if (coroutine != null) {
				StopCoroutine (coroutine);
				coroutine = null;
			}
		}

		public override void Reset() {
			gameObject = null;
			color1 = Color.white;
			color2 = Color.black;
			interval = null;
			spriteRenderer = null;
			loops = null;
			coroutine = null;
		}
	}
}
