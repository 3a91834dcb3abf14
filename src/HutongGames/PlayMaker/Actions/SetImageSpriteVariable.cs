/*
 * Copies a Sprite held in an object variable onto a UI Image on the target, optionally resizing
 * the Image to the sprite's native pixel size. It runs on entry and, with everyFrame set, on every
 * update, using the Image cached in OnEnter.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.GameObject)]
    [Tooltip("")]
    public class SetImageSpriteVariable : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;
        
        [ObjectType(typeof(Sprite))]
        public FsmObject sprite;

        public bool setNativeSize;

        public bool everyFrame;

        Image image;
        
        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go != null)
            {
                image = go.GetComponent<Image>();
                Do();
            }
            
            if (!everyFrame)
            {
                Finish();
            }
        }

        void Do()
        {
            if (image != null)
            {
                // A value that is not a Sprite becomes null through the as cast and is assigned as
                // null.
                image.sprite = sprite.Value as Sprite;
                // SetNativeSize sizes the Image's RectTransform to match the sprite's pixel
                // dimensions.
                if(setNativeSize) image.SetNativeSize();
            }
        }
        
        public override void Reset()
        {
            gameObject = null;
            sprite = null;
            setNativeSize = false;
            everyFrame = false;
            image = null;
        }

        public override void OnUpdate()
        {
            if (everyFrame) Do();
        }
    }
}
