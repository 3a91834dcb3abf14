/*
 * Moves the chosen object's local position by an offset using DOTween's blendable move, so several
 * such moves can add together on the same transform. onComplete is sent when the tween ends. The
 * action does not finish on enter. OnExit kills the tween unless stopWhenExit is off.
 */
using DG.Tweening;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("DOTween")]
	public class SimpleDOTweenBlendableLocalMoveBy : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmVector3 byValue;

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
				// The later SetRelative(relative) call decides the relative flag. When
				// ignoreTimeScale is true, SetUpdate runs the tween on unscaled time.
				tweener = go.transform.DOBlendableLocalMoveBy(byValue.Value, duration.Value).SetRelative()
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
			byValue = null;
			duration = null;
			easeType = null;
			onComplete = null;
			relative = false;
			speedBased = false;
			stopWhenExit = true;
		}
	}
}
