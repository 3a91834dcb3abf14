/*
 * Sets the colour of the owner's UI Text from an FsmColor, once and then finishing, or again on
 * every update while everyFrame is set.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions {
    public class SetTextColor : FsmStateAction {
        [RequiredField]
        public FsmOwnerDefault gameObject;
        [RequiredField]
        public FsmColor color = Color.white;

        public bool everyFrame;

        private Text textUI;

        public override void OnEnter() {
            GameObject go = Fsm.GetOwnerDefaultTarget( gameObject );
            if ( go != null ) {
                textUI = go.GetComponent<Text>();
                Set();
            }

            // With everyFrame the action stays active and OnUpdate keeps reapplying the colour.
            if ( !everyFrame ) {
                Finish();
            }
        }

        private void Set() {
            if ( textUI ) {
                textUI.color = color.Value;
            }
        }

        public override void OnUpdate() {
            if ( everyFrame ) {
                Set();
            }
        }

        public override void Reset() {
            gameObject = null;
            color = Color.white;
        }
    }

}
