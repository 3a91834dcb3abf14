/*
 * Places the target vertically so that its world y sits bottomMargin units above the bottom edge
 * of the main camera's orthographic view rectangle, keeping x and z. It runs on entry and, with
 * everyFrame set, on each update so that the spacing follows the camera.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.GameObject)]
    [Tooltip("")]
    public class SetBottomMargin : FsmStateAction
    {
        [Tooltip("设置target的位置，使之到屏幕底部边距为BottomMargin")]
        [RequiredField]
        public FsmOwnerDefault target;

        [RequiredField]
        public FsmFloat bottomMargin;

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
                // Example: if the returned rect has a yMin of -5 and bottomMargin is 1.5, the
                // target's y becomes -3.5.
                Rect orthoRect = SELDELOR.UnityExtensions.OrthographicViewRect(Camera.main);
                Vector3 pos = targetTransform.position;
                pos.y = orthoRect.yMin + bottomMargin.Value;
                // position returns a struct copy, so the edited vector must be assigned back to
                // move the object.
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
            bottomMargin = null;
            targetTransform = null;
            everyFrame = false;
        }
    }
}
