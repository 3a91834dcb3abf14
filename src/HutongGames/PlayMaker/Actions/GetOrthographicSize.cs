/*
 * Copies the orthographicSize of the camera on the given object into an FSM float and finishes;
 * for an orthographic camera this is half the view height in world units.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class GetOrthographicSize : FsmStateAction
    {
        [RequiredField]
        public FsmGameObject camera;

        [RequiredField]
        public FsmFloat storeSize;

        public override void OnEnter()
        {
            var go = camera.Value;
            if(go != null)
            {
                var cam = go.GetComponent<Camera>();
                if(cam != null)
                {
                    storeSize.Value = cam.orthographicSize;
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
