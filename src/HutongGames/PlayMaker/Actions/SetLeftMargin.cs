/*
 * Places the target horizontally so that its world x sits leftMargin units right of the left edge
 * of the main camera's orthographic view rectangle, keeping y and z. It runs on entry and, with
 * everyFrame set, on each update so that it tracks the camera.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.GameObject)]
    [Tooltip("")]
    public class SetLeftMargin : FsmStateAction
    {
        [Tooltip("设置target的位置，使之到屏幕左侧边距为LeftMargin")]
        [RequiredField]
        public FsmOwnerDefault target;

        [RequiredField]
        public FsmFloat leftMargin;

        public bool everyFrame;

        Transform targetTransform;
        
        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(target);
            if (go != null)
            {
                targetTransform = go.transform;
                SetMargin();
            }
            
            if (!everyFrame)
            {
                Finish();
            }
        }

        void SetMargin()
        {
            if (targetTransform != null)
            {
                Rect orthoRect = SELDELOR.UnityExtensions.OrthographicViewRect(Camera.main);
                Vector3 pos = targetTransform.position;
                // Example: with an xMin of -8.9 and a leftMargin of 0.5, x becomes -8.4.
                pos.x = orthoRect.xMin + leftMargin.Value;
                // Assigning the edited copy back is what actually moves the object.
                targetTransform.position = pos;
            }
        }

        public override void OnUpdate()
        {
            if (everyFrame) SetMargin();
        }
        
        public override void Reset()
        {
            target = null;
            leftMargin = null;
            targetTransform = null;
            everyFrame = false;
        }
    }
}
