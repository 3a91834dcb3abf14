/*
 * Finds the FSM named by fsmName on the chosen object, or the one named "FSM" when the name is
 * unset or empty. It assigns that FSM to the input handler component on the inputHandler object,
 * then finishes at once.
 */
using UnityEngine;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("obrarix")]
	public class ConnectToInputHandler : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;

		public FsmString fsmName;

		[RequiredField]
		public FsmGameObject inputHandler;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go != null)
			{
				var tmpFsmName = "FSM";

				if (fsmName != null && fsmName.Value != null && fsmName.Value.Length > 0)
				{
					tmpFsmName = fsmName.Value;
				}

				var fsm = PlayMakerHelper.GetFsmComponentSafely(go, tmpFsmName);

				if (inputHandler.Value)
				{
					var handler = inputHandler.Value.GetComponent<_PlayMakerInputHandler>();
					if (handler != null)
					{
						handler.fsm = fsm;
					}
				}
			}

			Finish();
		}

		public override void Reset()
		{
			gameObject = null;
			fsmName = null;
			inputHandler = null;
		}
	}
}
