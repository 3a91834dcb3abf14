/*
 * When the state is entered, starts a DOTween position punch on the target and finishes the action
 * at once while the punch plays. The tween is stored so OnExit can kill it when stopWhenExit is
 * set.
 */
using UnityEngine;
using DG.Tweening;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SimpleDOTweenPunchPosition : FsmStateAction
	{
        [RequiredField]
        public FsmOwnerDefault gameObject;
		
        [RequiredField]
        public FsmFloat duration;
		
        [RequiredField]
        public FsmVector3 punch = Vector3.one;
		
        [RequiredField]
        public FsmInt vibrato = 10;
		
        [RequiredField]
        public FsmFloat elasticity = 90f;
        public FsmEvent onComplete;
		public bool ignoreTimeScale;
		public bool stopWhenExit = true;
		
		private Tweener tweener;

		public override void OnEnter()
		{
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);

            if(go != null)
            {
                // The object is pushed along the punch vector and springs back to where it
                // started. Vibrato sets how often it shakes during the duration, and
                // SetUpdate(true) ignores Time.timeScale.
                tweener = go.transform.DOPunchPosition(punch.Value, duration.Value, vibrato.Value, elasticity.Value).SetUpdate(ignoreTimeScale);

                // The completion callback is added only when an event is assigned, so no event is
                // sent otherwise.
                if (onComplete != null)
                {
                    tweener.OnComplete(OnComplete);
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
				tweener.Kill();
				tweener = null;
			}
		}

		public override void Reset()
		{
			duration = null;
			punch = Vector3.one;
			vibrato = 10;
			elasticity = 90f;
        }
	}
}
