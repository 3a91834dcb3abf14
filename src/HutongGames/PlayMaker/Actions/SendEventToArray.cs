/*
 * Sends one FSM event to every entry of a GameObject array variable, aimed at the FSM named by
 * fsmName on each object. It runs once on entry and, with everyFrame set, again on every update.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Send an Event to an array of gameObjects.
	/// </summary>
	[ActionCategory(ActionCategory.StateMachine)]
	[Tooltip("Send an Event to an array of gameObjects.")]
	public class SendEventToArray : FsmStateAction
	{
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(VariableType.GameObject)]
		public FsmArray gameObjects;

		[RequiredField]
		public FsmString fsmName = "FSM";

		[RequiredField]
		public FsmEvent sendEvent;

		public bool everyFrame;
		
		public override void OnEnter()
		{
			Do();
			
			if (!everyFrame)
			{
				Finish();	
			}
		}

		void Do()
		{
			var array = gameObjects.Values;

			if (array != null)
			{
				for (int i=0; i < array.Length; i++)
				{
						// Entries that are not GameObjects become null through the as cast and are
						// still passed on to the helper.
						GameObject go = array[i] as GameObject;
						PlayMakerHelper.SendFsmEventSafely(go, fsmName.Value , sendEvent);
				}
			}
		}
		
		public override void Reset()
		{
			gameObjects = null;
			fsmName = "FSM";
			sendEvent = null;
		}

		public override void OnUpdate()
		{
			if (everyFrame)
			{
				Do();
			}
		}
	}
}
