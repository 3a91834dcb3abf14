/*
 * Sets the y of a RectTransform's sizeDelta to height, keeping the x. The RectTransform is cached
 * in OnEnter, and OnUpdate writes it again while the action remains active.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.GameObject)]
    [Tooltip("")]
    public class SetRectTransformHeight : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;

        [RequiredField]
        public FsmFloat height;

        public bool everyFrame;

        RectTransform rectTransform;
        
        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go != null)
            {
                rectTransform = go.GetComponent<RectTransform>();
            }

            Do();
            
            if (!everyFrame)
            {
                Finish();
            }
        }

        void Do()
        {
            if (rectTransform != null)
            {
                // sizeDelta is size relative to the anchors, so y equals the on-screen height only
                // when the top and bottom anchors coincide; with stretched anchors, a value of 10
                // adds 10 units beyond the anchor span.
                Vector2 size = rectTransform.sizeDelta;
                size.y = height.Value;
                rectTransform.sizeDelta = size;
            }
        }
        
        public override void Reset()
        {
            gameObject = null;
            height = null;
        }
        
        public override void OnUpdate()
        {
            Do();
        }
    }

}
