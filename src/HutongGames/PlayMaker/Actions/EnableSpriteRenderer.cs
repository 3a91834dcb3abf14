/*
 * Shows or hides the target's SpriteRenderer by setting its enabled flag on state entry, then
 * finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class EnableSpriteRenderer : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault traget;
		public bool enabled = true;

		public override void OnEnter()
		{
			// Without a target object or SpriteRenderer nothing changes, but Finish is still
			// called.
			var go = Fsm.GetOwnerDefaultTarget(traget);
            if(go != null)
            {
                var spriteRenderer = go.GetComponent<SpriteRenderer>();
                if(spriteRenderer != null)
                {
                    spriteRenderer.enabled = enabled;
                }
            }
			Finish();
		}

		public override void Reset()
		{
			enabled = true;
		}
	}
}
