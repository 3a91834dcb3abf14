/*
 * All four hooks are empty, so the action changes no variables and never finishes its state.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
	public class WorldToScreenPoint2D : FsmStateAction
	{
		public override void OnEnter ()
		{
		}

		public override void OnExit ()
		{
		}
		
		
		public override void Reset ()
		{
		}

		public override void OnUpdate ()
		{
		}
	}
}
