/*
 * State action that moves an object to a 2D position once on entry, on every update, or during
 * late update when lateUpdate is set.
 */
using HutongGames.PlayMaker.Internal;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Sets the Position of a Game Object.
	/// </summary>
	public class SetPosition2 : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmVector2 position;

		public bool everyFrame;
		public bool lateUpdate;
		private Transform oTransform;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go != null)
			{
				oTransform = go.transform;
			}
			// With neither flag it sets once here and finishes; otherwise the first set waits for
			// OnUpdate or OnLateUpdate.
			if (!everyFrame && !lateUpdate)
			{
				Set();
				Finish();
			}
		}

		void Set()
		{
			if (oTransform != null)
			{
				// Assigning a Vector2 to the Vector3 position sets z to 0.
				oTransform.position = position.Value;
			}
		}

		public override void Reset()
		{
			gameObject = null;
			position = null;
			everyFrame = false;
            lateUpdate = false;
            oTransform = null;
		}

		public override void OnUpdate()
		{
			if(everyFrame && !lateUpdate)
			{
				Set();
			}
		}

		/// <summary>
		/// With lateUpdate but not everyFrame this sets once and then finishes.
		/// </summary>
		public override void OnLateUpdate()
		{
            if(lateUpdate)
			{
				Set();
			}
			if (!everyFrame)
			{
				Finish();
			}
		}

		/// <summary>
		/// Late update callbacks only run when HandleLateUpdate is enabled while preprocessing, so
		/// lateUpdate must already be set on the action.
		/// </summary>
		public override void OnPreprocess()
		{
			if (lateUpdate)
            {
                Fsm.HandleLateUpdate = true;
            }
		}
	}
}
