/*
 * Writes bool values as ints under PlayerPrefs keys, paired by index, logging each write, then
 * finishes.
 */
using UnityEngine;
using UnityEngine.Assertions;
using HutongGames.PlayMaker;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions {
    public class PlayerPrefsSetBool : FsmStateAction 
    {
        [CompoundArray("Count", "Key", "Value")]
        [Tooltip ("Case sensitive key.")]
        public FsmString[] keys;
        public FsmBool[] values;

        public PlayerPrefsSetBool () {}

        public override void Reset () {
            keys = new FsmString[1];
            values = new FsmBool[1];
         }

        public override void OnEnter () {
            // The loop reads values at each key index, so values needs at least as many entries as
            // keys.
            for (int i = 0; i < keys.Length; i++) {
                // Keys that are None or empty are skipped.
                if (!keys [i].IsNone && !keys [i].Value.Equals (string.Empty)) {
                    int d= values [i].Value.ToInt ();
                    // A None value writes 0. The write stays in memory until PlayerPrefs.Save runs
                    // or the application quits.
                    PlayerPrefs.SetInt (keys [i].Value, values [i].IsNone? 0: d);
                    Debug.Log("PlayerPrefsSetBool.i: + i"+i+" .key: " +keys [i].Value+" .intValue: " +d+" .boolValue: " +values [i].Value);
                }
            }
            
            Finish ();
        }
    }
}
