/*
 * Moves a target object's transform to a world position over time when the state is entered. The
 * running tween is kept in a field so that OnExit can kill it, and OnComplete raises the chosen
 * FSM event when it ends.
 */
namespace HutongGames.PlayMaker.Actions
{
    using UnityEngine;
    using DG.Tweening;

    public class SimpleDOTweenMove : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;
        [RequiredField]
        public FsmVector3 destination;
        [RequiredField]
        public FsmFloat duration;
        [ObjectType(typeof(Ease))]
        public FsmEnum easeType;

        public bool stopWhenExit = true;

        [ObjectType(typeof(LoopType))]
        public FsmEnum loopType;
        public int loops = 0;

        public FsmEvent onComplete;

        /// <summary>
        /// With relative set, destination is an offset from the start position: starting at (1,0,0)
        /// with destination (2,0,0) ends at (3,0,0).
        /// </summary>
        public bool relative = false;
        /// <summary>
        /// With speedBased set, duration is read as units per second: a 10-unit move with duration
        /// 5 takes 2 seconds.
        /// </summary>
        public bool speedBased = false;
        /// <summary>
        /// This is passed to SetUpdate; true makes the tween run independently of Time.timeScale,
        /// so it still moves when the time scale is zero.
        /// </summary>
        public bool ignoreTimeScale = false;

        Tweener tweener;

        public override void OnEnter()
        {
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go != null)
            {
                tweener = go.transform.DOMove(destination.Value, duration.Value)
                    .SetEase((Ease)easeType.Value)
                    .SetRelative(relative)
                    .SetSpeedBased(speedBased)
                    .SetUpdate(ignoreTimeScale)
                    .OnComplete(OnComplete);

                if (!loopType.IsNone)
                {
                    tweener.SetLoops(loops, (LoopType)loopType.Value);
                }
            }

            Finish();
        }

        private void OnComplete() {
            
            Fsm.Event(onComplete);
        }

        public override void OnExit()
        {
            // When stopWhenExit is false, the tween keeps running after the state is left and can
            // still send onComplete later.
            if (stopWhenExit)
            {
                if (tweener != null)
                {
                    tweener.Kill();
                    tweener = null;
                }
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
