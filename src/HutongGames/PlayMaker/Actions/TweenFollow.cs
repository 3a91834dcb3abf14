/*
 * Moves the owner to a target's position plus an optional offset with a reusable DOTween move,
 * re-aiming it as the target moves. Preprocess turns on late update; each late update compares the
 * target position with the last end value, changes the end value and restarts the tween when it
 * differs, or retries the setup while no tween exists.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using DG.Tweening;

using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{

	public class TweenFollow : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;
		[RequiredField]
		public FsmGameObject targetObject;
		[RequiredField]
		public FsmVector3 offset;
		[RequiredField]
		[ObjectType(typeof(Ease))]
		public FsmEnum easeType;
		public float duration;
		public bool speedBased;
		public UpdateType updateType;

		/// <summary>
		/// Kept alive by SetAutoKill(false), so ChangeEndValue can reuse it after it completes.
		/// </summary>
		Tweener tweener;

		Transform targetTransform;
		Vector3 lastPos;

		public override void OnEnter ()
		{
			Follow ();
		}

		void Follow ()
		{
			var go = Fsm.GetOwnerDefaultTarget (gameObject);
			var target = targetObject.Value;

			if (go != null && target != null) {
				targetTransform = target.transform;
				lastPos = TargetPosition ();
				tweener = go.transform.DOMove (lastPos, duration)
				    .SetEase ((Ease)easeType.Value)
				    .SetUpdate (updateType)
				    .SetAutoKill (false)
				    .SetSpeedBased (speedBased);
				
			}

		}

		Vector3 TargetPosition ()
		{
			var pos = targetTransform.position;
			if (offset != null) {
				pos += offset.Value;
			}
			return pos;
		}

		public override void Reset ()
		{
			gameObject = null;
			targetObject = null;
			offset = null;
			easeType = null;
			duration = 0;
			speedBased = false;
		}


		public override void OnExit ()
		{
			if (tweener != null) {
				tweener.Kill ();
				tweener = null;
			}
		}

		public override void OnPreprocess ()
		{
			Fsm.HandleLateUpdate = true;
		}

		public override void OnLateUpdate ()
		{
			if (tweener != null) {
				var pos = TargetPosition ();
				if (lastPos != pos) {
					// The true argument starts the restarted move from the owner's current
					// position.
					tweener.ChangeEndValue (pos, true).Restart ();
					lastPos = pos;
				}
			} else {
				Follow ();
			}
		}
			
	}

}
