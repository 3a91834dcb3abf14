/*
 * Calls Restart on the _Progressor of the chosen object, once on entering the state or on every
 * update when everyFrame is set. A missing object or component does nothing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class ResetIntProgress : FsmStateAction
	{
		public ResetIntProgress ()
		{
		}
		[RequiredField]
		public FsmOwnerDefault progressor;
		public bool everyFrame;

		public override void OnEnter ()
		{
			ResetProgress ();
			
			if (!everyFrame)
				Finish ();
		}
		
		void ResetProgress ()
		{
			GameObject go = Fsm.GetOwnerDefaultTarget (progressor);
			if (go != null) {
				_Progressor pro = go.GetComponent<_Progressor> ();
				if (pro != null)
				{
					// With everyFrame set, the progressor is restarted again on every update.
					pro.Restart();
				}
			}
		}
		
		public override void Reset ()
		{
			progressor = null;
			everyFrame = false;
		}

		public override void OnUpdate ()
		{
			if (everyFrame) {
				ResetProgress ();
			}
		}
	}
}
