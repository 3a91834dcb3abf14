/*
 * Asks the _Progressor on the target object whether IsEnd() is true, stores the answer in
 * storeResult and fires isTrue or isFalse; with everyFrame the check and the event repeat on each
 * update.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class IsProgressDone : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;
		public FsmEvent isTrue;
		public FsmEvent isFalse;
		[UIHint(UIHint.Variable)]
		public FsmBool storeResult;
		public bool everyFrame;

		public override void OnEnter ()
		{
			Check();

			if (!everyFrame)
				Finish ();
		}

		void Check()
		{
			GameObject go = Fsm.GetOwnerDefaultTarget (gameObject);
			if (go != null) {
				_Progressor pro = go.GetComponent<_Progressor> ();
				if (pro != null) {

					storeResult.Value = pro.IsEnd();

					// The event sent matches the stored result; nothing is sent when the object or
					// component is missing.
					Fsm.Event( storeResult.Value ? isTrue : isFalse );
				}
			}
		}

		public override void Reset ()
		{
			gameObject = null;
			storeResult = null;
			everyFrame = false;
		}

		public override void OnUpdate ()
		{
			if (everyFrame) {
				Check ();
			}
		}
	}
}
