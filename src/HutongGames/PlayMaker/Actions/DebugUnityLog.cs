/*
 * Does nothing on enter, exit, update or reset, and never calls Finish.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{


	[ActionCategory("obrarix")]
	public class DebugUnityLog : FsmStateAction
	{
		public override void OnEnter()
		{

		}

		public override void OnExit()
		{

		}

		public override void Reset()
		{

		}

		public override void OnUpdate()
		{

		}
	}



}
