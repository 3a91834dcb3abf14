/*
 * Builds a Vector3 from a Vector2's x and y plus a separate z value and stores it, once on enter
 * or on every update when everyFrame is set.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Store a Vector2 XY components into a Vector3 XY component. The Vector3 z component is also accessible for convenience")]
	public class Vector2ToVector3 : FsmStateAction
	{
		[UIHint(UIHint.Variable)]
		[Tooltip("the vector2")]
		public FsmVector2 vector2;

		[UIHint(UIHint.Variable)]
		[Tooltip("the vector3")]
		public FsmVector3 vector3;

		[Tooltip("The vector3 z value")]
		public FsmFloat zValue;

		public bool everyFrame;

		/// <summary>
		/// Leaves zValue as it is, unlike the two vectors.
		/// </summary>
		public override void Reset ()
		{
			vector2 = null;
			vector3 = null;
			everyFrame = false;
		}

		public override void OnEnter ()
		{
			// For example (2, 5) with z 3 stores (2, 5, 3).
			vector3.Value = new Vector3 (vector2.Value.x, vector2.Value.y, zValue.Value);

			if (!everyFrame) {
				Finish ();
			}
		}

		public override void OnUpdate ()
		{
			vector3.Value = new Vector3 (vector2.Value.x, vector2.Value.y, zValue.Value);
		}
	}
}
