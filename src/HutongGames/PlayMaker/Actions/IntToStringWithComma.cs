/*
 * Writes an integer as text with group separators and no decimals into storeString, once when the
 * state is entered, or on each frame when everyFrame is set.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;

namespace HutongGames.PlayMaker.Actions {
	public class IntToStringWithComma : FsmStateAction {
		[RequiredField]
        public FsmInt value;
		[RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmString storeString;
        public bool everyFrame;

		public override void OnEnter() {
            Convert();

            if(!everyFrame)
                Finish();
        }

        void Convert () {
            // The n0 format uses the current culture's group separator, so 1234567 reads
            // "1,234,567" under en-US.
            storeString.Value = String.Format("{0:n0}", value.Value);
        }

        public override void Reset () {
            value = null;
            storeString = null;
            everyFrame = false;
        }

        public override void OnUpdate () {
            if(everyFrame)
                Convert();
        }
    }
}
