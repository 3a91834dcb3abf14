/*
 * Blinks a highlight on the target sprite's material by toggling two shader properties for a
 * number of loops, then finishes. OnEnter starts the DoBlink coroutine, which shares the material
 * with OnExit. OnExit stops the coroutine and, if stopWhenExit is set, switches the highlight off.
 */
using UnityEngine;
using System.Collections;

namespace HutongGames.PlayMaker.Actions
{
    public class HighlightBlink : FsmStateAction
    {
        [RequiredField, CheckForComponent(typeof(SpriteRenderer))]
        public FsmOwnerDefault gameObject;

        public FsmFloat duration = 0.1f;
        public Color highlightColor = Color.white;

        Material thisMaterial;

        public int loops = 1;
        public bool stopWhenExit = true;

        Coroutine coroutineBlink;
        /// <summary>
        /// Shader property names written by DoBlink and OnExit.
        /// </summary>
        public string MATERIAL_COLOR_LABEL = "Color Highlight";
        public string MATERIAL_HIGHLIGHT_LABEL = "Highlight";

        public override void OnEnter()
        {
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go != null)
            {
                var sr = go.GetComponent<SpriteRenderer>();
                if(sr !=null)
                {
                    // Unity's renderer.material gives this renderer its own material instance, so
                    // the highlight does not change other sprites sharing the material.
                    thisMaterial = go.GetComponent<SpriteRenderer>().material;
                    if (thisMaterial != null)
                    {
                        coroutineBlink = StartCoroutine(DoBlink());
                    }
                }
                
            }
        }

        IEnumerator DoBlink()
        {
            // A negative loops value repeats forever. Otherwise each loop lasts two durations, so
            // 2 loops of 0.1 seconds take 0.4 seconds before Finish.
            for (int i = 0; i < loops || loops < 0; i++)
            {
                // 开启闪烁
                thisMaterial.SetColor(MATERIAL_COLOR_LABEL, highlightColor);
                thisMaterial.SetFloat(MATERIAL_HIGHLIGHT_LABEL, 1f);
                yield return new WaitForSeconds(duration.SafeValue());

                // 正常显示
                thisMaterial.SetFloat(MATERIAL_HIGHLIGHT_LABEL, 0f);
                yield return new WaitForSeconds(duration.SafeValue());
            }
            Finish();
        }

        public override void OnExit()
        {
            if(coroutineBlink !=null)
            {
                StopCoroutine(coroutineBlink);
            }

            // 关闭闪烁
            if (stopWhenExit && thisMaterial != null)
                thisMaterial.SetFloat(MATERIAL_HIGHLIGHT_LABEL, 0f);
        }

        public override void Reset()
        {
            gameObject = null;
            duration = 0.1f;
            highlightColor = Color.white;

            loops = 1;
            stopWhenExit = true;

            thisMaterial = null;
            coroutineBlink = null;

            MATERIAL_COLOR_LABEL = "Color Highlight";
            MATERIAL_HIGHLIGHT_LABEL = "Highlight";
        }
    }
}
