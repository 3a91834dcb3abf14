/*
 * Sets only the y of the target's local position, once on entry, keeping x and z.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Transform)]
	[Tooltip("LocalPosition Y)")]
	public class SetLocalPositionY : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault target;

		[RequiredField]
		public FsmFloat y;
		
		public bool rectTransform = false;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(target);
			if (go != null)
			{
				// Either branch writes localPosition; with rectTransform set, objects that lack a
				// RectTransform component are left unchanged.
				if(rectTransform)
				{
					RectTransform rt = go.GetComponent<RectTransform>();
					if (rt != null)
					{
						Vector3 pos = rt.localPosition;
						pos.y = y.Value;
						rt.localPosition = pos;
					}
				}
				else
				{
					Vector3 pos = go.transform.localPosition;
					pos.y = y.Value;
					go.transform.localPosition = pos;
				}
			}
			// Finish runs even when the target is missing, so the action ends after this single
			// pass.
			Finish();
		}

		public override void Reset()
		{
			target = null;
			y = null;
			rectTransform = false;
		}
	}
}
