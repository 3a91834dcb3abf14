/*
 * When the state is entered, shakes the target's position with DOTween and finishes the action at
 * once while the shake plays. The tween is stored so OnExit can kill it when stopWhenExit is set.
 */
using UnityEngine;
using DG.Tweening;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SimpleDOTweenShake : FsmStateAction
	{
        [RequiredField]
        public FsmOwnerDefault gameObject;
		
        [RequiredField]
        public FsmFloat duration;
		
        [RequiredField]
        public FsmVector3 strength = Vector3.one;
		
        [RequiredField]
        public FsmInt vibrato = 10;
		
        [RequiredField]
        public FsmFloat randomness = 90f;
		
        [RequiredField]
        public FsmBool snapping = false;
		
        [RequiredField]
        public FsmBool fadeOut = true;

        public FsmEvent onComplete;
		public bool ignoreTimeScale;
		public bool stopWhenExit = true;
		
		private Tweener tweener;

		public override void OnEnter()
		{
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);

            if(go != null)
            {
                // Strength sets the largest offset on each axis and vibrato how often it shakes.
                // Randomness is an angle from 0 to 180, snapping rounds positions to whole
                // numbers, and fadeOut makes the shake die down over the duration.
                tweener = go.transform.DOShakePosition(duration.Value, strength.Value, vibrato.Value, randomness.Value, snapping.Value, fadeOut.Value).SetUpdate(ignoreTimeScale);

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
			strength = Vector3.one;
			vibrato = 10;
			randomness = 90f;
			snapping = false;
			fadeOut = true;
        }
	}
}
