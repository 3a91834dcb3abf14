/*
 * Raises eventLonger or eventShoter when the distance between two objects passes set thresholds,
 * once on entry or each frame with everyFrame.
 */
using SELDELOR;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class CheckDistance : FsmStateAction
	{
		public FsmOwnerDefault target1;
		public FsmGameObject target2;
		public float longerThan = -1;
		public float shorterThan = -1;
		public FsmEvent eventLonger;
		public FsmEvent eventShoter;
		public bool everyFrame;
		
		GameObject t1;
		
		
		public override void OnEnter()
		{
			// The first object is resolved only here, while target2 is read again on every check.
			t1 = Fsm.GetOwnerDefaultTarget(target1);
			
			DoCheck();
		
			if (!everyFrame)
				Finish();
		}

		
		public override void Reset()
		{
			target1 = null;
			target2 = null;
			eventLonger = null;
			eventShoter = null;
			t1 = null;
			everyFrame = false;
			longerThan = -1;
			shorterThan = -1;
		}
		
		public override void OnUpdate()
		{
			DoCheck();
		}
		
		void DoCheck()
		{
			var t2 = target2.Value;
			if (t1 != null && t2 != null)
			{
				var distance = t1.Distance(t2);
				
				// A value of -1 turns a test off. longerThan accepts 0, but shorterThan must be
				// above 0. Both events can fire in one check.
				if (longerThan >= 0 && distance > longerThan) 
					Fsm.Event(eventLonger);
				if (shorterThan > 0 && distance < shorterThan) 
					Fsm.Event(eventShoter);
			}
		}
	}
}
