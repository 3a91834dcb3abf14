/*
 * Moves the target to a given position among its parent's children, once on entry; an index of 0
 * makes it the first child.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Transform)]
	[Tooltip("设置GameObject的层号，在其父级所有子物体中的层次")]
	public class SetSilbingIndex : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault target;

		[RequiredField]
		public FsmInt index;
		
		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(target);
			// A null index field skips the move.
			if (go != null && index != null)
			{
				go.transform.SetSiblingIndex(index.Value);
			}
			Finish();
		}

		public override void Reset()
		{
			target = null;
			index = null;
		}
	}
}
