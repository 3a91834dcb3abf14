/*
 * Computes a new rect from rect and extent through RectHelper.InflateRectWidth when the state is
 * entered, writes it into storeRect and finishes at once, so it runs a single time per state
 * entry.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions {
    public class InflateRectWidth : FsmStateAction {
        
        [RequiredField]
        public FsmRect rect;
        [RequiredField]
        public FsmFloat extent;
        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmRect storeRect;
        public override void OnEnter() {
            storeRect.Value = RectHelper.InflateRectWidth(rect.Value, extent.Value);
            Finish();
        }

        public override void Reset () {
            rect = null;
            extent = null;
            storeRect = null;
        }
    }
}
