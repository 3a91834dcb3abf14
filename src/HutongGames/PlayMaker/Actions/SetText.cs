/*
 * Writes an FsmString into the owner's UI Text, either once and then finishing, or again on every
 * update so that later changes to the variable show.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions {
    public class SetText : FsmStateAction {
        [RequiredField]
        public FsmOwnerDefault gameObject;
        [RequiredField]
        public FsmString text;

        public bool everyFrame;

        /// <summary>
        /// Looked up in OnEnter and reused by each later Set; when the Text is missing or
        /// destroyed, the Unity bool check in Set skips the write.
        /// </summary>
        private Text textUI;

        public override void OnEnter() {
            GameObject go = Fsm.GetOwnerDefaultTarget( gameObject );
            if ( go != null ) {
                textUI = go.GetComponent<Text>();
                Set();
            }

            if ( !everyFrame ) {
                Finish();
            }
        }

        private void Set() {
            if ( textUI ) {
                textUI.text = text.Value;
            }
        }

        public override void OnUpdate() {
            if ( everyFrame ) {
                Set();
            }
        }

        public override void Reset() {
            gameObject = null;
            text = null;
        }
    }

}
