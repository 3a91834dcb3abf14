/*
 * Sends one FSM event to every object held by the _GameObjectCollection on the given object, once
 * on entry or also on every update when everyFrame is set. The component is looked up once in
 * OnEnter and cached in col, which DoSend iterates each time, so objects added later still get
 * later sends.
 */
using HutongGames.PlayMaker.Internal;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SendEventToGameObjectCollection : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(_GameObjectCollection))]
		public FsmGameObject collection;

		public FsmString fsm;

		[RequiredField]
		public FsmEvent sendEvent;

		public bool everyFrame;

		private _GameObjectCollection col;

		public override void OnEnter()
		{
			col = collection.GetComponent<_GameObjectCollection>();
			DoSend();
			if (!everyFrame)
			{
				Finish();
			}
		}

		void DoSend()
		{
			if (col != null)
			{
				foreach (var go in col)
				{
					// A non-empty FSM name targets only that named FSM on each object; otherwise
					// the event goes to all of its FSMs.
					if (fsm != null && fsm.Value.Length > 0)
					{
						go.SendFsmEventSafely(fsm.Value, sendEvent);
					}
					else
					{
						go.SendAllFsmEventSafely(sendEvent);
					}
				}
			}
		}

		public override void Reset()
		{
			collection = null;
			fsm = null;
			sendEvent = null;
			everyFrame = false;
			col = null;
		}

		public override void OnUpdate()
		{
			if (everyFrame)
			{
				DoSend();
			}
		}
	}
}
