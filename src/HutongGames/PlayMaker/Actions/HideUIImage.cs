/*
 * Sets the alpha of the owner's UI Image to 0 when hide is true or 1 when false, keeping its
 * colour channels, then finishes at once; a missing owner or Image is skipped.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine.UI;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{

	public class HideUIImage : FsmStateAction
	{
		[RequiredField]
		[CheckForComponentAttribute (typeof(Image))]
		public FsmOwnerDefault gameObject;
		[RequiredField]
		public FsmBool hide = true;

		public override void OnEnter ()
		{
			var go = Fsm.GetOwnerDefaultTarget (gameObject);
			if (go != null) {
				var image = go.GetComponent<Image> ();
				if (image != null) {
					var c = image.color;
					c.a = hide.Value ? 0 : 1;
					image.color = c;
				}
			}
			Finish ();
		}

		public override void Reset ()
		{
			gameObject = null;
			hide = true;
		}
	}

}
