/*
 * Sends isTrue to the chosen event target when the game-object variable holds an object, and
 * isFalse when it is empty, either once or on every update.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class GameObjectTest : FsmStateAction
    {

        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmGameObject variable;

        [RequiredField]
        public FsmEventTarget eventTarget;

        public FsmEvent isTrue;
        public FsmEvent isFalse;
        public bool everyFrame;

        public override void OnEnter()
        {
            DoTest();

            if (!everyFrame)
            {
                Finish();
            }
        }

        void DoTest()
        {
            // Unity's equality treats destroyed objects as null, so a variable still pointing at a
            // destroyed object sends isFalse.
            Fsm.Event(eventTarget, variable.Value != null ? isTrue : isFalse);
        }

        public override void Reset()
        {
            variable = null;
            isTrue = null;
            isFalse = null;
            everyFrame = false;
        }

        public override void OnUpdate()
        {
            DoTest();
        }
    }
}
