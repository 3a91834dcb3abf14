/*
 * Sets the flipX flag of the target's SpriteRenderer from a bool once on entry, mirroring the
 * sprite horizontally when the bool is true.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.GameObject)]
    [Tooltip("")]
    public class SetSpriteRendererFlipX : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;

        [RequiredField]
        public FsmBool flip;
       
        public override void OnEnter()
        {
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go != null)
            {
                SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
                if(sr != null)
                {
                    sr.flipX = flip.Value;
                }
            }

            // Finishes unconditionally, so a missing target or renderer ends the action without
            // any change.
            Finish();
        }
		
		public override void Reset()
		{
			gameObject = null;
			flip = null;
		}
    }
}
