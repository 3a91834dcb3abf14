/*
 * Writes a float into a Rigidbody2D's angularVelocity. OnEnter caches the body from the target and
 * applies the value once. With everyFrame set, OnPreprocess turns on fixed-update handling so that
 * OnFixedUpdate applies the value again on each physics step.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Sets the Angular Velocity of a Game Object with a Rigid Body 2D.
	/// </summary>
	[ActionCategory(ActionCategory.Physics2D)]
	[Tooltip("Sets the Angular Velocity of a Game Object with a Rigid Body 2D.")]
	public class SetAngularVelocity : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(Rigidbody2D))]
		[Tooltip("The GameObject with the Rigidbody2D attached")]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmFloat velocity;

		public bool everyFrame;

		private Rigidbody2D body;
		
		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go != null)
			{
				// Stays null when the target has no Rigidbody2D, and DoSetVelocity then does
				// nothing.
				body = go.GetComponent<Rigidbody2D>();
			}
			DoSetVelocity();
			
			if (!everyFrame)
			{
				Finish();
			}
		}

		public override void OnPreprocess()
		{
			if (everyFrame)
			{
				Fsm.HandleFixedUpdate = true;
			}
		}
		
		void DoSetVelocity()
		{
			if (body != null)
			{
				// Unity measures Rigidbody2D angular velocity in degrees per second, so a value of
				// 90 gives a quarter turn each second.
				body.angularVelocity = velocity.Value;
			}
		}

		public override void Reset()
		{
			gameObject = null;
			velocity = null;
			everyFrame = false;
		}

		public override void OnFixedUpdate()
		{
			DoSetVelocity();
			
			if (!everyFrame)
			{
				Finish();
			}
		}
	}
}
