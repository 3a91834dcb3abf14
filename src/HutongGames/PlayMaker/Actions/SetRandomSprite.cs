/*
 * Gives the target's SpriteRenderer a sprite chosen by SELDELOR.Extensions.Random from an array
 * variable, once on entry.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.GameObject)]
    [Tooltip("")]
    public class SetRandomSprite : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;

        [RequiredField]
        [ArrayEditor(typeof(Sprite))]
        public FsmArray sprites;

        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go != null)
            {
                SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
                if(sr != null)
                {
                    // The chosen element is cast with as, so an entry that is not a Sprite sets
                    // the renderer's sprite to null.
                    sr.sprite = SELDELOR.Extensions.Random<object>(sprites.Values) as Sprite;
                }
            }
            // Finish is unconditional, so a missing target or renderer simply ends the action.
            Finish();
        }

        public override void Reset()
        {
            gameObject = null;
            sprites = null;
        }
    }

}
