/*
 * State action that, on every update, turns an object so the direction chosen by the Head enum
 * swings toward a target object at a capped angular speed. It caches the transform in OnEnter and
 * never calls Finish, so it runs until the state is left.
 */
using HutongGames.PlayMaker.Internal;
using UnityEngine;
using HutongGames.PlayMaker;
using static SELDELOR.UnityExtensions;

namespace HutongGames.PlayMaker.Actions
{
    public class TransformRotateTowards : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;

        [RequiredField]
        public FsmGameObject target;

        [RequiredField]
        public FsmFloat rotationSpeed;

        [RequiredField]
        [ObjectType(typeof(Head))]
        public FsmEnum head;

        private Transform oTransform;

        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go != null)
            {
                oTransform = go.transform;
            }
        }

        public override void Reset()
        {
            gameObject = null;
            target = null;
            rotationSpeed = null;
            head = null;
            oTransform = null;
        }

        public override void OnUpdate()
        {
            var t = target.GetTransform();
            if (t != null && oTransform != null)
            {
                // Only x and y of the offset to the target are used.
                var goToDir = (Vector2)(t.position - oTransform.position);
                var h = (Head)head.Value;
                // RotateTowards turns by at most rotationSpeed degrees per second; at 90 with a
                // 0.02 second frame that is 1.8 degrees. A magnitude delta of 0 keeps the current
                // head vector's length.
                var transDir = (Vector2)Vector3.RotateTowards(oTransform.GetHead(h), goToDir, Mathf.Deg2Rad * rotationSpeed.Value * Time.deltaTime, 0);
                oTransform.SetHead(transDir, h);
            }
        }

    }

}
