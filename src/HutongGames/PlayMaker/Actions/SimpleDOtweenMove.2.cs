/*
 * State action that starts a DOTween move of an object's transform toward destination and finishes
 * at once, letting the state go on while the tween runs. Completion of the tween raises onComplete
 * on this FSM through OnComplete, and OnExit kills the tween when stopWhenExit is set, so leaving
 * the state first cancels both the motion and that event. With stopWhenExit off the tween outlives
 * the state and its event can arrive in another state.
 */
using HutongGames.PlayMaker.Internal;
using UnityEngine;
using HutongGames.PlayMaker;
using DG.Tweening;

namespace HutongGames.PlayMaker.Actions
{
    public class SimpleDOtweenMove : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;

        [RequiredField]
        public FsmVector3 destination;

        [RequiredField]
        public FsmFloat duration;

        [ObjectType(typeof(Ease))]
        public FsmEnum easeType;

        [ObjectType(typeof(LoopType))]
        public FsmEnum loopType;

        public int loops;

        public FsmEvent onComplete;

        public bool relative;

        public bool speedBased;

        public bool ignoreTimeScale;

        public bool stopWhenExit = true;

        private Tweener tweener;

        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go != null)
            {
                // With relative set, destination is an offset from the start; with speedBased,
                // duration is read as speed instead of time; ignoreTimeScale makes the tween
                // ignore Time.timeScale.
                tweener = go.transform.DOMove(destination.Value, duration.Value)
                                      .SetEase((Ease)easeType.Value)
                                      .SetRelative(relative)
                                      .SetSpeedBased(speedBased)
                                      .SetUpdate(ignoreTimeScale)
                                      .OnComplete(OnComplete);
                // Loops are only applied when a loop type is chosen; a loops value of -1 means
                // endless, and then the complete callback never runs.
                if (!loopType.IsNone)
                {
                    tweener.SetLoops(loops, (LoopType)loopType.Value);
                }
            }

            Finish();
        }

        void OnComplete()
        {
            Fsm.Event(onComplete);
        }

        public override void OnExit()
        {
            if (stopWhenExit && tweener != null)
            {
                // Killing without completing does not invoke OnComplete, so onComplete is not
                // sent.
                tweener.Kill();
                tweener = null;
            }
        }

        public override void Reset()
        {
            gameObject = null;
            destination = null;
            duration = null;
            easeType = null;
            onComplete = null;
            relative = false;
            speedBased = false;
            stopWhenExit = true;
        }
    }
}
