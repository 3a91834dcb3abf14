/*
 * Turns a 2D body's velocity toward a target each physics step. OnEnter caches the owner's
 * Rigidbody2D, its transform and the target transform; fixed update then rotates the velocity
 * toward the target direction by a limited angle, keeping its length.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class Velocity2DRotateTowards : FsmStateAction
	{
		[RequiredField]
		[CheckForComponentAttribute (typeof(Rigidbody2D))]
		public FsmOwnerDefault gameObject;
		[RequiredField]
		public FsmGameObject target;
		[RequiredField]
		public FsmFloat rotationSpeed;

		Transform oTransform;
		Transform tTransform;
		Rigidbody2D body;

		public override void OnPreprocess ()
		{
			Fsm.HandleFixedUpdate = true;
		}

		public override void OnEnter ()
		{
			var go = Fsm.GetOwnerDefaultTarget (gameObject);
			if (go != null) {
				body = go.GetComponent<Rigidbody2D> ();
				oTransform = go.transform;
			}
			tTransform = target.GetTransform ();

		}

		void AimToTarget ()
		{
			if (body != null && tTransform != null) {
				Vector2 oldVelocity = body.velocity;
				Vector3 toTarget = tTransform.position - oTransform.position;

				// The rate in degrees per second becomes radians for this step: 90 at a 0.02 s
				// step allows about 0.0314 radians; the zero magnitude delta keeps speed
				// unchanged.
				body.velocity = Vector3.RotateTowards (oldVelocity, toTarget, rotationSpeed.Value * Mathf.Deg2Rad * Time.deltaTime, 0);
			}
		}

		public override void Reset ()
		{
			gameObject = null;
			target = null;
			rotationSpeed = null;
			oTransform = null;
			tTransform = null;
			body = null;
		}

		public override void OnFixedUpdate ()
		{
			AimToTarget ();
		}
	}
}
