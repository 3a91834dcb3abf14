/*
 * Stores a camera's half view extents, scaled by multiply, then finishes: aspect times
 * orthographicSize across and orthographicSize up.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class GetOrthographicViewportSize : FsmStateAction
    {
        [RequiredField]
        public FsmGameObject camera;

        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmVector2 storeSize;

        public float multiply = 1;

        public override void OnEnter()
        {
            var go = camera.Value;
            if(go != null)
            {
                var cam = go.GetComponent<Camera>();
                if(cam != null)
                {
                    Vector2 v = Vector2.zero;
                    v.y = cam.orthographicSize;
                    // Example: size 5 and aspect 16/9 give (8.89, 5), and a multiply of 2 gives
                    // the full width and height (17.78, 10).
                    v.x = cam.aspect * v.y;

                    storeSize.Value = v * multiply;
                }
            }

            Finish();
        }

        public override void Reset()
        {
            camera = null;
            storeSize = null;
        }
    }
}
