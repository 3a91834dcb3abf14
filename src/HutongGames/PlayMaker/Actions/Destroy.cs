/*
 * Passes the target object to a delegate held by a Destroyer asset rather than removing it
 * directly; the action then finishes at once.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class Destroyer : ScriptableObject
	{
		public System.Action<GameObject> Action { get; set; }
		
		public void Destroy(GameObject o)
		{
			if (Action != null) Action(o);
		}		
	}

	public class Destroy : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;
		public FsmObject destoryer;
		
		public override void OnEnter()
		{	
			var o = Fsm.GetOwnerDefaultTarget(gameObject);
			// Nothing happens when destoryer is unset, holds another type, or its Action is null.
			if (o != null && !destoryer.IsNone)
			{
				var d = destoryer.Value as Destroyer;
				if (d != null) d.Destroy(o);
			}	
			Finish();
		}
		
		public override void Reset()
		{
			gameObject = null;
			destoryer = null;
		}
	}
}
