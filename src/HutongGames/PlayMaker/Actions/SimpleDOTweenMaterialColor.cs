/*
 * Shifts the colour of a target object's material towards an end colour over a set time when the
 * state is entered. OnEnter builds one tween and keeps it in a field. OnComplete turns the tween's
 * end into an FSM event, and OnExit can kill the tween if the state is left first.
 */
namespace HutongGames.PlayMaker.Actions
{
    using UnityEngine;
    using DG.Tweening;

    public class SimpleDOTweenMaterialColor : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;
        [RequiredField]
        public FsmColor endValue;
        [RequiredField]
        public FsmFloat duration;
        [ObjectType(typeof(Ease))]
        public FsmEnum easeType;

        public bool stopWhenExit = true;

        [ObjectType(typeof(LoopType))]
        public FsmEnum loopType;
        public int loops = 0;

        [RequiredField]
        public FsmEvent onComplete;

        public bool relative = false;
        public bool speedBased = false;

        Tweener tweener;

        public override void OnEnter()
        {
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go != null)
            {
                Renderer renderer = go.GetComponent<Renderer>();
                // Renderer.material gives this renderer its own material instance, so other
                // objects that share the asset are unaffected. If there is no renderer, no tween
                // is built.
                Material mat = renderer != null ? renderer.material : null;
                if (mat != null)
                {
                    tweener = mat.DOColor(endValue.Value, duration.Value)
                        .SetRelative().SetEase((Ease)easeType.Value)
                        .SetRelative(relative)
                        .SetSpeedBased(speedBased)
                        .OnComplete(OnComplete);

                    // Loops are applied only when a loop type is chosen. With -1 loops the tween
                    // repeats forever, so onComplete then never fires.
                    if (!loopType.IsNone)
                    {
                        tweener.SetLoops(loops, (LoopType)loopType.Value);
                    }
                }
            }

            // Finish is called at once, even when no tween started, so the state does not wait for
            // the animation; the tween's end is reported separately through onComplete.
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
                    tweener = null;
                }
            }
        }

        public override void Reset()
        {
            gameObject = null;
            endValue = null;
            duration = null;
            easeType = null;
            onComplete = null;
            relative = false;
            speedBased = false;
            stopWhenExit = true;
        }
    }
}
