/*
 * Sets the x of the target's world position once on entry, keeping y and z.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Transform)]
	[Tooltip("X(RectTransform anchoredPosition X)")]
	public class SetPositionX : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault target;

		[RequiredField]
		public FsmFloat x;

		public bool rectTransform = false;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(target);
			if (go != null)
			{
				// Both branches write world position; with rectTransform set, the write is skipped
				// when no RectTransform component is present.
				if(rectTransform)
				{
					RectTransform rt = go.GetComponent<RectTransform>();
					if (rt != null)
					{
						Vector3 pos = rt.position;
						pos.x = x.Value;
						rt.position = pos;
					}
				}
				else
				{
					Vector3 pos = go.transform.position;
					pos.x = x.Value;
					go.transform.position = pos;
				}
			}
			// Finishes whether or not a target was found.
			Finish();
		}

		public override void Reset()
		{
			target = null;
			x = null;
			rectTransform = false;
		}
	}
}
