/*
 * Stores the x and y of the target's world or local position in an FSM Vector2, once or on every
 * update when everyFrame is set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class GetPosition2D : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;

        [UIHint(UIHint.Variable)]
        public FsmVector2 vector;

        public Space space;

        public bool everyFrame;

        public override void Reset()
        {
            gameObject = null;
            vector = null;
            space = Space.World;
            everyFrame = false;
        }

        public override void OnEnter()
        {
            // 立即执行一次
            DoGetPosition();
            if (!everyFrame)
            {
                Finish();
            }
        }

        public override void OnUpdate()
        {
            DoGetPosition();
        }

        void DoGetPosition()
        {
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go == null) { return; }
            // The Vector3 to Vector2 conversion drops z. Any space other than World reads
            // localPosition, and a missing target leaves the variable unchanged.
            vector.Value = (space == Space.World) ? go.transform.position : go.transform.localPosition;
        }
    }
}
