/*
 * State action that blinks a UI Image by alternating its alpha between startAlpha and endAlpha in
 * a coroutine, then finishes. The alpha found on entry is saved in initAlpha so OnExit can stop
 * the coroutine and put that alpha back.
 */
using HutongGames.PlayMaker.Internal;
using UnityEngine;
using HutongGames.PlayMaker;
using System.Collections;
using UnityEngine.UI;
using static SELDELOR.UnityExtensions;

namespace HutongGames.PlayMaker.Actions
{
    public class UIImageBlink : FsmStateAction
    {

        [RequiredField]
        public FsmOwnerDefault gameObject;

        [RequiredField]
        public FsmFloat startAlpha = 1;

        [RequiredField]
        public FsmFloat endAlpha = 0;

        [RequiredField]
        public FsmFloat interval1;

        [RequiredField]
        public FsmFloat interval2;

        [RequiredField]
        public FsmInt loops;

        public bool restoreAlphaWhenExit = true;

        private Image image;

        float initAlpha;
        Coroutine coroutine;

        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go != null)
            {
                image = go.GetComponent<Image>();
                if (image != null)
                {
                    initAlpha = image.color.a;
                    coroutine = StartCoroutine(Do());
                }
            }

            // Without an object or Image no coroutine starts and the action finishes here.
            if (coroutine == null)
            {
                Finish();
            }
        }

        IEnumerator Do()
        {
            // Each pass shows startAlpha for interval1 seconds, then endAlpha for interval2; loops
            // 3 gives three blinks, 0 none, and any negative value blinks forever. WaitForSeconds
            // uses scaled time.
            for (int i = 0; i < loops.Value || loops.Value < 0; ++i)
            {
                image.ChangeAlpha(startAlpha.Value);
                yield return new WaitForSeconds(interval1.Value);
                image.ChangeAlpha(endAlpha.Value);
                yield return new WaitForSeconds(interval2.Value);
            }

            // After the last pass the image stays at endAlpha until exit restores it.
            Finish();
        }

        public override void OnExit()
        {
            // Stopping first keeps the coroutine from changing the alpha again after it is
            // restored.
            if(coroutine != null)
            {
                StopCoroutine(coroutine);
                coroutine = null;
            }

            if(restoreAlphaWhenExit && image != null)
            {
                image.ChangeAlpha(initAlpha);
            }
        }

        public override void Reset()
        {
            gameObject = null;
            startAlpha = 1;
            endAlpha = 0;
            interval1 = null;
            interval2 = null;
            image = null;
            loops = null;
            initAlpha = 1;
            coroutine = null;
            restoreAlphaWhenExit = true;
        }
    }
}
