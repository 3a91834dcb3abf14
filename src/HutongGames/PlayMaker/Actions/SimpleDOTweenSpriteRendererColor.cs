/*
 * When the state is entered, tweens the color of the SpriteRenderer on the owner object with
 * DOTween and finishes the action at once, leaving the tween to run. If there is no object or no
 * renderer, nothing is started. The tween is stored so OnExit can kill it when stopWhenExit is
 * set, and reaching the end sends onComplete.
 */
using UnityEngine;
using DG.Tweening;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SimpleDOTweenSpriteRendererColor : FsmStateAction
	{
        [RequiredField()]
        public FsmOwnerDefault gameObject;

        [RequiredField()]
        public FsmColor endValue;

        [RequiredField()]
        public FsmFloat duration;

        [ObjectType(typeof(Ease))]
        public FsmEnum easeType;

        [ObjectType(typeof(LoopType))]
        public FsmEnum loopType;

        public int loops;

        [RequiredField()]
        public FsmEvent onComplete;

        public bool relative;

        public bool speedBased;
		public bool stopWhenExit = true;
		
		private Tweener tweener;

		public override void OnEnter()
		{
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);

            if(go != null)
            {
                SpriteRenderer s = go.GetComponent<SpriteRenderer>();

                if(s != null)
                {
                    // The later SetRelative(relative) decides the mode: if true, endValue's
                    // channels are added to the current color. With no SetUpdate call, the tween
                    // follows Time.timeScale, and with speedBased set, duration is read as a
                    // speed.
                    tweener = s.DOColor(endValue.Value, duration.Value).SetRelative().SetEase((Ease)easeType.Value).SetRelative(relative).SetSpeedBased(speedBased).OnComplete(OnComplete);

                    if (!loopType.IsNone)
                    {
                        // Loops are set only when a loop type is chosen; a count of -1 repeats
                        // forever.
                        tweener.SetLoops(loops, (LoopType)loopType.Value);
                    }
                }
            }
			
			Finish();
		}

        void OnComplete()
        {
            Fsm.Event(onComplete);
        }

		public override void OnExit()
		{
			if(stopWhenExit && tweener != null)
			{
				// Kill leaves the color as it is at that moment and does not send onComplete.
				tweener.Kill();
				tweener = null;
			}
		}

		public override void Reset()
		{
			gameObject = null;
            endValue = null;
			duration = null;
            easeType = null;
            onComplete = null;
            relative = false;
			speedBased = false;
			stopWhenExit = true;
        }
	}
}
