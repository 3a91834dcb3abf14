/*
 * Stores the rect that UnityExtensions.OrthographicViewRect returns for Camera.main, once or on
 * each update when everyFrame is set.
 */
using UnityEngine;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions
{
    public class GetOrthographicViewRect : FsmStateAction
    {
        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmRect storeRect;

        public bool everyFrame;

        public override void OnEnter()
        {
            Get();
            if (!everyFrame)
                Finish();
        }

        public override void Reset()
        {
            storeRect = null;
            everyFrame = false;
        }

        void Get()
        {
            // Camera.main is looked up on every call, so a change of main camera is followed while
            // the action updates.
            storeRect.Value = UnityExtensions.OrthographicViewRect(Camera.main);
        }

        public override void OnUpdate()
        {
            if (everyFrame)
                Get();
        }
    }
}
