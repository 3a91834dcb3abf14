/*
 * Tweens a float from startValue to endValue over duration and writes every step into storeValue
 * through Set. The action finishes at once while the tween keeps running. onComplete is sent when
 * the tween ends, and OnExit kills the tween unless stopWhenExit is off.
 */
using DG.Tweening;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("DOTween")]
	public class SimpleDOTweenFloatTo : FsmStateAction
	{
		[RequiredField]
		public FsmFloat startValue;

		[RequiredField]
		public FsmFloat endValue;

		[RequiredField]
		public FsmFloat duration;

		[ObjectType(typeof(Ease))]
		public FsmEnum easeType;

		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmFloat storeValue;

		[ObjectType(typeof(LoopType))]
		public FsmEnum loopType;

		/// <summary>
		/// With a loop type chosen, -1 repeats the tween without end, so onComplete is never sent.
		/// </summary>
		public int loops = -1; //设置为-1为无限循环

		public FsmEvent onComplete;

		public bool relative;

		public bool speedBased;

		public bool ignoreTimeScale;

		public bool stopWhenExit = true;

		private Tweener tweener;

		public override void OnEnter()
		{
			tweener = DOTween.To(Set, startValue.Value, endValue.Value, duration.Value)
				.SetEase((Ease)easeType.Value).SetRelative(relative).SetSpeedBased(speedBased).SetUpdate(ignoreTimeScale).OnComplete(OnComplete);
			if (!loopType.IsNone)
			{
				tweener.SetLoops(loops, (LoopType)loopType.Value);
			}

			Finish();
		}

		private void OnComplete()
		{
			Fsm.Event(onComplete);
		}

		private void Set(float value)
		{
			storeValue.Value = value;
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
			startValue = null;
			endValue = null;
			duration = null;
			easeType = null;
			onComplete = null;
			storeValue = null;
			relative = false;
			speedBased = false;
			stopWhenExit = true;
			ignoreTimeScale = false;
		}
	}
}
