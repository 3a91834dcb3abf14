/*
 * Activates or deactivates the target object through SetActive, using the value of an FSM bool,
 * when the state is entered, then finishes in the same frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class EnableGameObject : FsmStateAction
    {
		[RequiredField]
		public FsmOwnerDefault target;
        [RequiredField]
        public FsmBool enable;


		public override void OnEnter()
		{
            GameObject go = Fsm.GetOwnerDefaultTarget(target);
            if (go != null)
            {
               go.SetActive(enable.Value);
            }
			
			Finish();
		}

		public override void Reset()
		{
			target = null;
            enable = null;
		}

    }
}
