/*
 * Sends ifTrue or ifFalse to target depending on condition, once on entering the state or on every
 * update when everyFrame is set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class SendBoolEvent : FsmStateAction
	{
		public SendBoolEvent ()
		{
		}

		[RequiredField]
		public FsmEventTarget target;


		[RequiredField]
		public FsmBool condition;

		public FsmEvent ifTrue;
		public FsmEvent ifFalse;

		public bool everyFrame = false;

		public override void OnEnter ()
		{
			Do ();

			if (!everyFrame)
				Finish ();
		}

		void Do ()
		{
			if(condition.Value)
			{
				Fsm.Event( target, ifTrue );
			}
			else
			{
				Fsm.Event( target, ifFalse );
			}
		}

		public override void Reset ()
		{
			target = null;
			// Reset binds condition to a variable (UseVariable) instead of nulling it like the
			// other fields.
			condition = new FsmBool{ UseVariable=true};
			ifTrue = null;
			ifFalse = null;
			everyFrame = false;
		}

		public override void OnUpdate ()
		{
			if (everyFrame) {
				Do ();
			}
		}
	}
}
