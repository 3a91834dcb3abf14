/*
 * State action that sets a Rigidbody2D's velocity along one of the transform's directions, chosen
 * by the Head enum and scaled by speed, once on entry or on every update.
 */
using HutongGames.PlayMaker.Internal;
using UnityEngine;
using HutongGames.PlayMaker;
using static SELDELOR.UnityExtensions;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Sets the Velocity of a Game Object.
	/// </summary>
	public class SetVelocityAhead : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmFloat speed;

		[RequiredField]
		[ObjectType(typeof(Head))]
		public FsmEnum head;

		public bool everyFrame;

		private Rigidbody2D body;

		private Transform oTransform;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go != null)
			{
                // A missing Rigidbody2D leaves body null, so DoSet does nothing, yet the action
                // still finishes unless everyFrame is set.
                body = go.GetComponent<Rigidbody2D>();
                oTransform = go.transform;
				DoSet();
			}
			if (!everyFrame)
			{
				Finish();
			}
		}

		void DoSet()
		{
			if (body != null && oTransform != null)
			{
                // Velocity is GetHead's vector for the chosen Head multiplied by speed; speed 3
                // with a head of (0,1) gives (0,3).
                body.velocity = oTransform.GetHead((Head)head.Value) * speed.Value;
			}
		}

		public override void Reset()
		{
			gameObject = null;
			speed = null;
            head = null;

            gameObject = null;
            body = null;
            oTransform = null;
		}

		public override void OnUpdate()
		{
			if (everyFrame)
			{
				DoSet();
			}
		}
	}
}
