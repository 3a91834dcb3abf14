/*
 * Moves only the X coordinate of a target object's world position over time, leaving Y and Z
 * unchanged. It is set up like the full move: the tween is kept in a field so OnExit can kill it,
 * and OnComplete raises the FSM event.
 */
namespace HutongGames.PlayMaker.Actions
{
    using UnityEngine;
    using DG.Tweening;

    public class SimpleDOTweenMoveX : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;
        /// <summary>
        /// This is a single world X value, or an offset when relative is set: starting at x = 4
        /// with destination 3 ends at x = 7.
        /// </summary>
        [RequiredField]
        public FsmFloat destination;
        [RequiredField]
        public FsmFloat duration;
        [ObjectType(typeof(Ease))]
        public FsmEnum easeType;

        public bool stopWhenExit = true;

        [ObjectType(typeof(LoopType))]
        public FsmEnum loopType;
        public int loops = 0;

        public FsmEvent onComplete;

        public bool relative = false;
        public bool speedBased = false;
        public bool ignoreTimeScale = false;

        Tweener tweener;

        public override void OnEnter()
        {
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go != null)
            {
                // When speedBased is set, duration becomes units per second, so moving 6 units
                // with duration 3 takes 2 seconds.
                tweener = go.transform.DOMoveX(destination.Value, duration.Value)
                    .SetRelative().SetEase((Ease)easeType.Value)
                    .SetRelative(relative)
                    .SetSpeedBased(speedBased)
                    .SetUpdate(ignoreTimeScale)
                    .OnComplete(OnComplete);

                if (!loopType.IsNone)
                {
                    tweener.SetLoops(loops, (LoopType)loopType.Value);
                }
            }

            // The action reports finished immediately, and the tween's end arrives later through
            // onComplete.
            Finish();
        }

        private void OnComplete() {
            
            Fsm.Event(onComplete);
        }

        public override void OnExit()
        {
            if (stopWhenExit)
            {
                if (tweener != null)
                {
                    tweener.Kill();
                    // Clearing the field means a second exit finds no tween to kill.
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
