/*
 * Stores the x and y of a Vector3 variable into a Vector2 variable, dropping z, once on enter or
 * on every update when everyFrame is set.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class Vector3ToVector2 : FsmStateAction
	{
		[UIHint(UIHint.Variable)]
		[Tooltip("the vector3")]
		public FsmVector3 vector3;

		[UIHint(UIHint.Variable)]
		[Tooltip("the vector2")]
		public FsmVector2 vector2;

		public bool everyFrame;

		public override void Reset ()
		{
			vector2 = null;
			vector3 = null;
			everyFrame = false;
		}

		public override void OnEnter ()
		{
			Do ();
			if (!everyFrame) {
				Finish ();
			}
		}

		void Do ()
		{
			// For example (4, 7, 9) becomes (4, 7).
			vector2.Value = new Vector2 (vector3.Value.x, vector3.Value.y);
		}

		public override void OnUpdate ()
		{
			Do ();
		}
	}
}
