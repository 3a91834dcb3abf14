/*
 * Moves an object onto the world position of a target GameObject variable. The moving object's
 * transform is cached in OnEnter, while the target's transform is read on every call. With
 * everyFrame set, the object therefore follows the target each update.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.Transform)]
    [Tooltip("")]
    public class SetSamePosition : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;

        [RequiredField]
        public FsmGameObject target;

        public bool everyFrame;

        Transform oTranform;
        
        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go != null)
            {
                // Left null when the owner target is missing, which makes each Set a no-op.
                oTranform = go.transform;
                Set();
            }
            
            if (!everyFrame)
            {
                Finish();
            }
        }

        void Set()
        {
            if (oTranform != null)
            {
                Transform tTransform = target.GetTransform();
                // When no transform comes back, the position stays as it was.
                if(tTransform != null)
                {
                    oTranform.position = tTransform.position;
                }
            }
        }
        
        public override void Reset()
        {
            gameObject = null;
            target = null;
            oTranform = null;
            everyFrame = false;
        }

        public override void OnUpdate()
        {
            if (everyFrame) Set();
        }
    }

}
