/*
 * Sets a SpriteRenderer's sorting layer by name and, unless orderInLayer is None, its order within
 * that layer. The renderer is cached in OnEnter, and OnUpdate writes again while the action is
 * active.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.GameObject)]
	[Tooltip("")]
	public class SetSortingLayer : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
        [UIHint(UIHint.SortingLayer)]
		public FsmString sortingLayer;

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
				spriteRender.sortingLayerName = sortingLayer.Value;
                // Marking orderInLayer as None leaves the renderer's existing sortingOrder in
                // place while the layer still changes.
                if(!orderInLayer.IsNone)spriteRender.sortingOrder = orderInLayer.Value;
			}
		}

		public override void Reset()
		{
			gameObject = null;
			sortingLayer = null;

            everyFrame = false;
			spriteRender = null;

            orderInLayer = null;
		}

		public override void OnUpdate()
		{
			Do();
		}
	}
}
