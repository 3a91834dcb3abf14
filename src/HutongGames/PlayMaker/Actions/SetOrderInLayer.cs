/*
 * Writes an int into the sortingOrder of the target's SpriteRenderer. The renderer is cached in
 * OnEnter and written again by OnUpdate while the action stays active.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.GameObject)]
	[Tooltip("")]
	public class SetOrderInLayer : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmInt orderInLayer;

        public bool everyFrame;

		SpriteRenderer spriteRender;
		
		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go != null)
			{
				spriteRender = go.GetComponent<SpriteRenderer>();
			}

			Do();
			
			if (!everyFrame)
			{
				Finish();
			}
		}

		void Do()
		{
			if (spriteRender != null)
			{
				spriteRender.sortingOrder = orderInLayer.Value;
			}
		}

		public override void Reset()
		{
			gameObject = null;
			orderInLayer = null;

            everyFrame = false;
			spriteRender = null;
		}

		/// <summary>
		/// There is no everyFrame check here; this relies on OnEnter calling Finish to stop the
		/// per-frame writes when everyFrame is off.
		/// </summary>
		public override void OnUpdate()
		{
			Do();
		}
	}
}
