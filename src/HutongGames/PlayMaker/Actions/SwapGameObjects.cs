/*
 * Exchanges the GameObjects held by variables A and B once on entering the state, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
    public class SwapGameObjects : FsmStateAction {
        [RequiredField]
        public FsmGameObject A;
        [RequiredField]
        public FsmGameObject B;

        public override void OnEnter() {
            // The local copy keeps A's old value so that it survives being overwritten.
            var a = A.Value;
            A.Value = B.Value;
            B.Value = a;

            Finish();
        }

        public override void Reset() {
            A = null;
            B = null;
        }
    }
}
