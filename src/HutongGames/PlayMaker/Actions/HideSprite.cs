/*
 * Hides or shows the target's sprite by setting its color alpha to 0 or 1 while keeping red, green
 * and blue, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class HideSprite : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(SpriteRenderer))]
		public FsmOwnerDefault gameObject;
       
		[RequiredField]
        public FsmBool hide = true;

		public override void OnEnter()
		{
            var go = Fsm.GetOwnerDefaultTarget(gameObject);

            if(go != null)
            {
                var sr = go.GetComponent<SpriteRenderer>();
                if(sr != null)
                {
                    var c = sr.color;
                    // Showing forces full opacity, so a sprite at alpha 0.5 becomes 1.
                    c.a = hide.Value ? 0 : 1;
                    sr.color = c;
                }
            }

            Finish();
		}

		public override void Reset()
		{
			gameObject = null;
            hide = true;
		}
	}
}
