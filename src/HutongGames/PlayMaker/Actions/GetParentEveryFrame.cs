/*
 * Keeps an FSM variable set to the target's parent object, on entry and again on every update,
 * without finishing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class GetParentEveryFrame : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;

        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmGameObject parent;


        public override void OnEnter()
        {
            Get();
        }

        void Get()
        {
            // Cleared first so that a root object or a missing target leaves null, instead of the
            // parent found on an earlier call.
            parent.Value = null;

            var go = Fsm.GetOwnerDefaultTarget(gameObject);

            if (go != null)
            {
                var p = go.transform.parent;

                if (p != null)
                    parent.Value = p.gameObject;
            }

        }

        public override void Reset()
        {
            gameObject = null;
            parent = null;
        }

        public override void OnUpdate()
        {

            Get();
        }
    }
}
