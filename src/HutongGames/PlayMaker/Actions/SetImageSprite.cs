/*
 * Assigns a fixed Sprite to a UI Image on the target, once on entry and, with everyFrame set,
 * again on every update. The Image is looked up once in OnEnter and reused.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.GameObject)]
    [Tooltip("")]
    public class SetImageSprite : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;

        [RequiredField]
        public Sprite sprite;

        public bool everyFrame;

        Image image;
        
        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go != null)
            {
                // Null when the target has no Image component, in which case Do leaves everything
                // unchanged.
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
                image.sprite = sprite;
            }
        }
        
        public override void Reset()
        {
            gameObject = null;
            sprite = null;
            everyFrame = false;
            image = null;
        }

        public override void OnUpdate()
        {
            if (everyFrame) Do();
        }
    }
}
