/*
 * Tints the target's SpriteRenderer with a color once on entry; the default, white, is the neutral
 * tint under the standard sprite shaders.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.GameObject)]
	[Tooltip("Sets the Color of a Sprite.")]
	public class SetSpriteRendererColor : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(SpriteRenderer))]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmColor color = Color.white;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go != null)
			{
				SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
				if (sr != null)
				{
					// The color multiplies the sprite's pixels, so an alpha of 0.5 draws it half
					// transparent under the standard sprite shaders.
					sr.color = color.Value;
				}
			}

			Finish();
		}

		public override void Reset()
		{
			color = Color.white;
		}
	}
}
