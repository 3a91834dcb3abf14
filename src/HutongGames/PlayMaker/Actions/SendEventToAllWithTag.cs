using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Send an Event to all gameObjects with a specific tag. 
	/// If you have a lot of objects with FSMs in the Scene that need to respond to a global event, 
	/// you can use this instead of broadcast, which will send the event to each FSM even when disabled.
	/// This action can be used to send events like GAMEOVER or SCORE.
	/// Combining tags with events it is easy to broadcast different types of events.
	/// </summary>
	[ActionCategory(ActionCategory.StateMachine)]
	[Tooltip("Send an Event to all gameObjects with a specific tag.\nIf you have a lot of objects with FSMs in the Scene that need to respond to a global event, you can use this instead of broadcast, which will send the event to each FSM even when disabled.\n" + 
			 "This action can be used to send events like GAMEOVER or SCORE.\n" + 
			 "Combining tags with events it is easy to broadcast different types of events.")]
	public class SendEventToAllWithTag  : FsmStateAction
	{
		[RequiredField]
		[UIHint(UIHint.Tag)]
		public FsmString tag;

		[RequiredField]
		public FsmEvent sendEvent;

		public bool everyFrame;

		public override void OnEnter()
		{
			SendEvent();

			if (!everyFrame)
			{
				Finish();
			}
		}

		void SendEvent()
		{
			var go  = GameObject.FindGameObjectsWithTag(tag.Value);

			foreach(GameObject o in go)
			{
				PlayMakerHelper.SendFsmEventSafely(o, sendEvent);
			}
		}

		public override void OnUpdate()
		{
			if (everyFrame)
			{
				SendEvent();
			}
		}

		public override void Reset()
		{
			tag = null;
			everyFrame = false;
			sendEvent = null;
		}
	}
}
