/*
 * Sets the y of the target's world position, keeping x and z. The target is resolved once in
 * OnEnter and stored, then written on entry and, with everyFrame set, on every update.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.Transform)]
    [Tooltip("Y(RectTransform anchoredPosition Y)")]
    public class SetPositionY : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault target;

        [RequiredField]
        public FsmFloat y;

        public bool rectTransform = false;

        public bool everyFrame;

        /// <summary>
        /// Holds the resolved target between OnEnter and later updates; a null value makes Set a
        /// no-op.
        /// </summary>
        GameObject gameObject;
        
        public override void OnEnter()
        {
            gameObject = Fsm.GetOwnerDefaultTarget(target);
            Set();
            
            if (!everyFrame)
            {
                Finish();
            }
        }
        
        void Set()
        {
            if (gameObject != null)
			{
				// Both branches write world position; with rectTransform set, an object without a
				// RectTransform component is skipped.
				if(rectTransform)
				{
					RectTransform rt = gameObject.GetComponent<RectTransform>();
					if (rt != null)
					{
						Vector3 pos = rt.position;
						pos.y = y.Value;
						rt.position = pos;
					}
				}
				else
				{
					Vector3 pos = gameObject.transform.position;
					pos.y = y.Value;
					gameObject.transform.position = pos;
				}
			}
        }

        public override void Reset()
        {
            target = null;
            y = null;

            rectTransform = false;
        }

        public override void OnUpdate()
        {
            if(everyFrame) Set();
        }
    }
}
