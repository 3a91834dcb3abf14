/*
 * Sets the anchoredPosition of the target's RectTransform to a Vector2 once on entry, then
 * finishes; anchoredPosition is the pivot's offset from the anchor reference point.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.GameObject)]
	[Tooltip("")]
	public class SetRectTransformAnchoredPosition : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault target;

		[RequiredField]
		public FsmVector2 anchoredPosition;
		
		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(target);
			if (go != null)
			{
				RectTransform rt = go.GetComponent<RectTransform>();
				// Objects without a RectTransform are skipped.
				if(rt != null)
				{
					rt.anchoredPosition = anchoredPosition.Value;
				}
			}
			Finish();
		}

		public override void Reset()
		{
			target = null;
			anchoredPosition = null;
		}
	}
}
