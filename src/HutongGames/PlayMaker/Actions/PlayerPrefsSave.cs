/*
 * Writes all pending PlayerPrefs changes to disk when the state is entered, and finishes at once.
 */
using UnityEngine;
using UnityEngine.Assertions;
using HutongGames.PlayMaker;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions {
    public class PlayerPrefsSave : FsmStateAction
    {
        public PlayerPrefsSave () {}

        public override void OnEnter () {
            PlayerPrefs.Save ();
            
            Finish ();
        }
    }
}
