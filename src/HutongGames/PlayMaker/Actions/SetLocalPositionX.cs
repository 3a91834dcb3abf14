/*
 * Sets only the x of the target's local position, once on entry, leaving y and z untouched.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Transform)]
	[Tooltip("LocalPosition X")]
	public class SetLocalPositionX : FsmStateAction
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
				// Both branches write the same localPosition; the rectTransform branch also does
				// nothing when the object has no RectTransform component.
				if(rectTransform)
				{
					RectTransform rt = go.GetComponent<RectTransform>();
					if (rt != null)
					{
						Vector3 pos = rt.localPosition;
						pos.x = x.Value;
						rt.localPosition = pos;
					}
				}
				else
				{
					Vector3 pos = go.transform.localPosition;
					pos.x = x.Value;
					go.transform.localPosition = pos;
				}
			}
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
