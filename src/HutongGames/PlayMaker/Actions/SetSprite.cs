/*
 * Assigns the Sprite held in an object variable to the target's SpriteRenderer once on entry, then
 * finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.GameObject)]
    [Tooltip("")]
    public class SetSprite : FsmStateAction
    {
        [RequiredField]
		[CheckForComponent(typeof(SpriteRenderer))]
        public FsmOwnerDefault gameObject;

        [RequiredField]
        [ArrayEditor(typeof(Sprite))]
        public FsmObject sprite;
        
        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go != null)
            {
                SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
                if(sr != null)
                {
                    // A value that is not a Sprite becomes null through the as cast and clears the
                    // renderer's sprite.
                    sr.sprite = sprite.Value as Sprite;
                }
            }
            Finish();
        }

        public override void Reset()
        {
            sprite = null;
        }
    }

}
