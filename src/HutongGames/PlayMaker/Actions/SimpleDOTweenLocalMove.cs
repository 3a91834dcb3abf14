/*
 * Tweens the chosen object's local position to destination over duration using DOTween and sends
 * onComplete when the tween ends. The action does not finish on enter. OnExit kills the tween
 * unless stopWhenExit is off. If no object is found, no tween starts and onComplete is never sent.
 */
using DG.Tweening;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("DOTween")]
	public class SimpleDOTweenLocalMove : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmVector3 destination;

		[RequiredField]
		public FsmFloat duration;

		[ObjectType(typeof(Ease))]
		public FsmEnum easeType;

		[ObjectType(typeof(LoopType))]
		public FsmEnum loopType;

		public int loops;

		public FsmEvent onComplete;

		public bool relative;

		public bool speedBased;

		public bool ignoreTimeScale;

		public bool stopWhenExit = true;

		private Tweener tweener;

		public override void OnEnter()
		{
			GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);

			if (go != null)
			{
				// The later SetRelative(relative) call decides the flag. With relative on,
				// destination is an offset: a local position of (1,0,0) with destination (0,2,0)
				// ends at (1,2,0).
				tweener = go.transform.DOLocalMove(destination.Value, duration.Value).SetRelative()
				.SetEase((Ease)easeType.Value).SetRelative(relative).SetSpeedBased(speedBased).SetUpdate(ignoreTimeScale).OnComplete(OnComplete);

				if (!loopType.IsNone)
				{
					tweener.SetLoops(loops, (LoopType)loopType.Value);
				}

			}
		}

		private void OnComplete()
		{
			Fsm.Event(onComplete);
		}

		public override void OnExit()
		{
			if (stopWhenExit && tweener != null)
			{
				tweener.Kill(false);
				tweener = null;
			}
		}

		public override void Reset()
		{
			gameObject = null;
			destination = null;
			duration = null;
			easeType = null;
			onComplete = null;
			relative = false;
			speedBased = false;
			stopWhenExit = true;
		}
	}
}
