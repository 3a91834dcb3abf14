/*
 * Sets the y of the target's RectTransform anchoredPosition, keeping x. The component is cached in
 * OnEnter, and OnUpdate writes it again while the action remains active.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.GameObject)]
	[Tooltip("")]
	public class SetRectTransformPosY : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmFloat posY;

		public bool everyFrame;

		RectTransform rectTransform;
		
		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go != null)
			{
				rectTransform = go.GetComponent<RectTransform>();
			}

			Do();
			
			if (!everyFrame)
			{
				Finish();
			}
		}

		void Do()
		{
			if (rectTransform != null)
			{
				// Vector2 is a struct, so the edited copy must be assigned back to take effect.
				Vector2 pos = rectTransform.anchoredPosition;
				pos.y = posY.Value;
				rectTransform.anchoredPosition = pos;
			}
		}
		
		public override void Reset()
		{
			gameObject = null;
			posY = null;
		}
		
		public override void OnUpdate()
		{
			Do();
		}
	}

}
