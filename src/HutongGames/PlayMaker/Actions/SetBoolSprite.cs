/*
 * Chooses between two sprites for a SpriteRenderer by a bool. OnEnter caches the renderer from the
 * target and applies the choice once. With everyFrame set, OnUpdate applies it again each frame
 * and follows any change to the bool.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.GameObject)]
    [Tooltip("根据bool 值 切换 SpriteRenderer 的sprite")]
    public class SetBoolSprite : FsmStateAction
    {
        [RequiredField]
        [CheckForComponent(typeof(SpriteRenderer))]
        public FsmOwnerDefault gameObject;

        [RequiredField]
        public Sprite trueSprite;

        [RequiredField]
        public Sprite falseSprite;

        [RequiredField]
        public FsmBool value;

        public bool everyFrame;

        SpriteRenderer spriteRenderer;
        
        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go != null)
            {
                // Null when the target has no SpriteRenderer, which turns every Set call into a
                // no-op.
                spriteRenderer = go.GetComponent<SpriteRenderer>();
                Set();
            }
            
            if (!everyFrame)
            {
                Finish();
            }
        }

        void Set()
        {
            if (spriteRenderer != null)
            {
                // The bool is read on each call; true gives the renderer trueSprite, otherwise it
                // gets falseSprite.
                spriteRenderer.sprite = value.Value ? trueSprite : falseSprite;
            }
        }

        public override void Reset()
        {
            gameObject = null;
            trueSprite = null;
            falseSprite = null;
            value = false;
            everyFrame = false;
        }
        public override void OnUpdate()
        {
            if(everyFrame) Set();
        }
    }
}
