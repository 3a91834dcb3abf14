/*
 * Fades the alpha of every SpriteRenderer below the chosen parent, at any depth, to endValue over
 * duration using DOTween. The parent itself is not faded. The action finishes at once. Every tween
 * is kept in tweeners so OnExit can kill them all when stopWhenExit is set. Each tween calls
 * OnComplete, so onComplete fires once per faded sprite.
 */
using DG.Tweening;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("DOTween")]
	public class SimpleDOTweenFadeChildren : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault parent;

		[RequiredField]
		public FsmFloat endValue;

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

		public UpdateType updateType;

		public bool stopWhenExit = true;

		/// <summary>
		/// Holds the fade tweens started on enter. OnExit kills them first when stopWhenExit is set,
		/// then empties it; Reset empties it too.
		/// </summary>
		private System.Collections.Generic.List<Tweener> tweeners = new System.Collections.Generic.List<Tweener>();

		public override void OnEnter()
		{
			GameObject go = Fsm.GetOwnerDefaultTarget(parent);

			if (go != null)
			{
				RecursivelyFade(go);
			}

			Finish();
		}

		//递归渐变
		private void RecursivelyFade(GameObject o)
		{
			// Depth first: a child's descendants get their tweens before the child itself does.
			var count = o.transform.childCount;
			for (var i = 0; i < count; i++)
			{
				var child = o.transform.GetChild(i);
				RecursivelyFade(child.gameObject);
				Fade(child.gameObject);
			}
		}

		private void Fade(GameObject o)
		{
			var render = o.GetComponent<SpriteRenderer>();
			if (render != null)
			{
				// With relative on, endValue is added to the current alpha. For example, alpha 1
				// with endValue -0.5 ends at 0.5.
				var tweener = render.DOFade(endValue.Value, duration.Value).SetRelative()
				 .SetEase((Ease)easeType.Value).SetRelative(relative).SetSpeedBased(speedBased).SetUpdate(updateType, ignoreTimeScale).OnComplete(OnComplete);
				if (!loopType.IsNone)
				{
					tweener.SetLoops(loops, (LoopType)loopType.Value);
				}

				tweeners.Add(tweener);
			}
		}

		private void OnComplete()
		{
			Fsm.Event(onComplete);
		}

		public override void OnExit()
		{
			if (stopWhenExit)
			{
				foreach (var tween in tweeners)
				{
					if (tween != null)
					{
						tween.Kill(false);
					}
				}
			}

			tweeners.Clear();
		}

		public override void Reset()
		{
			parent = null;
			endValue = null;
			duration = null;
			easeType = null;
			onComplete = null;
			tweeners.Clear();
			relative = false;
			speedBased = false;
			stopWhenExit = true;
		}
	}
}
