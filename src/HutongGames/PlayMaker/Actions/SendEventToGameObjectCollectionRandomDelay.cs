/*
 * Sends one FSM event to every object in the _GameObjectCollection on the given object, each
 * delivered after its own random delay, and finishes right after scheduling them.
 */
using HutongGames.PlayMaker.Internal;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class SendEventToGameObjectCollectionRandomDelay : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(_GameObjectCollection))]
		public FsmGameObject collection;

		public FsmString fsm;

		public FsmFloat minDelay;

		public FsmFloat maxDelay;

		[RequiredField]
		public FsmEvent sendEvent;

		private _GameObjectCollection col;

		public override void OnEnter()
		{
			col = collection.GetComponent<_GameObjectCollection>();
			DoSend();
			Finish();
		}

        /// <summary>
        /// The float Random.Range includes both ends, so minDelay 0.5 and maxDelay 2 give 0.5 to 2
        /// seconds; it is called once per object, so delays differ between objects.
        /// </summary>
        float GetDelay()
        {
            return Random.Range(minDelay.Value, maxDelay.Value);
        }

		void DoSend()
		{
			if (col != null)
			{
				foreach (var go in col)
				{
					// A non-empty FSM name limits delivery to that FSM on each object.
					if (fsm != null && fsm.Value.Length > 0)
					{
                        go.SendFsmDelayedEventSafely(fsm.Value, sendEvent, GetDelay());
					}
					else
					{
                        go.SendAllFsmDelayedEventSafely(sendEvent, GetDelay());
					}
				}
			}
		}

		public override void Reset()
		{
			collection = null;
			fsm = null;
			sendEvent = null;
			col = null;
		}
	}
}
