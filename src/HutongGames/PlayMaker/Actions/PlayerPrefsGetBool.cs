/*
 * Reads PlayerPrefs keys into bool variables, paired by index, converting the stored ints to
 * bools, then finishes.
 */
using UnityEngine;
using UnityEngine.Assertions;
using HutongGames.PlayMaker;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions {
    public class PlayerPrefsGetBool : FsmStateAction {
        [CompoundArray("Count", "Key", "Variable")]
        [Tooltip ("Case sensitive key.")]
        public FsmString[] keys;
        [UIHint (UIHint.Variable)]
        public FsmBool[] variables;

        public PlayerPrefsGetBool () {}

        public override void Reset () {
            keys = new FsmString[1];
            variables = new FsmBool[1];
         }

        public override void OnEnter () {
            // The loop indexes variables by the count of keys, so variables needs at least as many
            // entries as keys.
            for (int i = 0; i < keys.Length; i++) {
                // Keys that are None or empty are skipped, leaving their variable as it is.
                if (!keys [i].IsNone && !keys [i].Value.Equals (string.Empty)) {
                    int d = variables [i].Value.ToInt ();
                    // When the key is absent, the fallback is the variable's current value as an
                    // int. A None variable falls back to 0.
                    var val= PlayerPrefs.GetInt(keys [i].Value, variables [i].IsNone? 0: d);
                    variables [i].Value = val.ToBool();
                }
            }
            
            Finish ();
        }
    }
}
