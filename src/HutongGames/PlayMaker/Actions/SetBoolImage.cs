/*
 * Shows one of two sprites on a UI Image according to a bool. OnEnter caches the Image on the
 * target and applies the choice. With everyFrame set, OnUpdate applies it again, so later changes
 * to the bool show up.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.GameObject)]
    [Tooltip("根据bool 值 切换Image控件的sprite")]
    public class SetBoolImage : FsmStateAction
    {
        [RequiredField]
        [CheckForComponent(typeof(Image))]
        public FsmOwnerDefault button;

        [RequiredField]
        public Sprite trueImage;

        [RequiredField]
        public Sprite falseImage;

        [RequiredField]
        public FsmBool value;

        public bool everyFrame;

        Image image;
        
        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(button);
            // When the target is missing, image is never set and Set is skipped; the action still
            // finishes unless everyFrame is on.
            if (go != null)
            {
                image = go.GetComponent<Image>();
                Set();
            }
            
            if (!everyFrame)
            {
                Finish();
            }
        }
        
        void Set()
        {
            if (image != null)
            {
                // The bool is read fresh on every call, so toggling the variable swaps the sprite
                // on the next update.
                image.sprite = value.Value ? trueImage : falseImage;
            }
        }

        public override void Reset()
        {
            button = null;
            trueImage = null;
            falseImage = null;
            value = false;
            everyFrame = false;
        }

        public override void OnUpdate()
        {
            if(everyFrame) Set();
        }
    }
}
