/*
 * When the state is entered, kills every DOTween tween whose target is the owner's SpriteRenderer,
 * such as those started by the color and fade actions, and then finishes. If there is no object or
 * no renderer, it does nothing.
 */
using UnityEngine;
using DG.Tweening;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SimpleDOTweenSpriteRendererKill : FsmStateAction
	{
        [RequiredField()]
        public FsmOwnerDefault gameObject;
        public bool complete;

		public override void OnEnter()
		{
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);

            if(go != null)
            {
                SpriteRenderer s = go.GetComponent<SpriteRenderer>();

                if(s != null)
                {
                    // With complete set to true, each tween jumps to its end values and runs its
                    // completion callback before it is killed.
                    s.DOKill(complete);
                }
            }
			
			Finish();
		}

		public override void Reset()
        {
            gameObject = null;
            complete = false;
        }
	}
}
