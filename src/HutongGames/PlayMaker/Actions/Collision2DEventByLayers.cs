/*
 * Sends an FSM event when a 2D collision or particle collision of the chosen kind involves an
 * object on one of the filtered layers. It also stores the other object and the relative speed of
 * the collision. When the action watches the FSM owner, OnPreprocess switches on the FSM's
 * matching collision flag and the Do* overrides deliver the callbacks. For any other object, a
 * proxy component on that object is looked up, and a private handler is registered with it on
 * enter and removed on exit. A change to the watched object variable repeats the lookup and moves
 * the registration to the new object.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Physics2D")]
	[Tooltip("Sends an Event when the GameObject collides with another.")]
	public class Collision2DEventByLayers : FsmStateAction
	{
		[Tooltip("The GameObject to detect collisions on.")]
		public FsmOwnerDefault gameObject;

		[Tooltip("The type of collision to detect.")]
		public Collision2DType collision;

		[UIHint(UIHint.Layer)]
		[Tooltip("Filter by Layer.")]
		public FsmInt[] collideLayers;

		[Tooltip("Event to send if a collision is detected.")]
		public FsmEvent sendEvent;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the GameObject that collided with the Owner of this FSM.")]
		public FsmGameObject storeCollider;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the force of the collision. NOTE: Use Get Collision 2D Info to get more info about the collision.")]
		public FsmFloat storeForce;

		/// <summary>
		/// Proxy on the watched object that delivers the chosen collision kind. It is null until
		/// looked up, or when that object is missing.
		/// </summary>
		private PlayMakerProxyBase cachedProxy;

		public override void Reset()
		{
			gameObject = null;
			collision = Collision2DType.OnCollisionEnter2D;
			collideLayers = null;
			sendEvent = null;
			storeCollider = null;
			storeForce = null;
		}

		/// <summary>
		/// For the owner, only the one handle flag that matches collision is set, so the FSM
		/// receives just that kind of callback.
		/// </summary>
		public override void OnPreprocess()
		{
			if (gameObject.OwnerOption == OwnerDefaultOption.UseOwner)
			{
				switch (collision)
				{
					case Collision2DType.OnCollisionEnter2D:
						Fsm.HandleCollisionEnter2D = true;
						break;

					case Collision2DType.OnCollisionStay2D:
						Fsm.HandleCollisionStay2D = true;
						break;

					case Collision2DType.OnCollisionExit2D:
						Fsm.HandleCollisionExit2D = true;
						break;

					case Collision2DType.OnParticleCollision:
						Fsm.HandleParticleCollision = true;
						break;
				}
			}
			else
			{
				// all other configurations must use a proxy component
				GetProxyComponent();
			}
		}

		public override void OnEnter()
		{
			// When the gameObject parameter is left to None (owner default), the callback cannot
			// be forwarded from the PlayMakerFSM.OnCollisionEnter  callback (because PlayMakerFSM.OnCollisionEnter isn't called)
			// simple workaround :  do nothing in OnEnter and let DoCollisionEnter handle the calls as normal

			if (gameObject.OwnerOption == OwnerDefaultOption.UseOwner)
			{
				return;
			}

			// if the cached proxy is null,
			// either first time or gameObject.OwnerOption == OwnerDefaultOption.SpecifyGameObject :
			//  - first case  : the proxy needs to be set
			//  - second case : the gameObject can be modified between two OnEnter() calls (ex, through a SetProperty)

			if (cachedProxy == null)
			{
				GetProxyComponent();
			}

			// Does nothing when no proxy was found, for example when the object variable is empty.
			AddCallback();

			// if the gameObject was specified (ex,not the owner) it can be changed at runtime (using SetProperty for instance)
			// when the gameObject variable reference changes, the component needs to be reset

			gameObject.GameObject.OnChange += UpdateCallback;
		}

		public override void OnExit()
		{
			// The owner path added no proxy handler, so there is nothing to remove.
			if (gameObject.OwnerOption == OwnerDefaultOption.UseOwner)
			{
				return;
			}

			// Removes the handler from the proxy found at the last lookup.
			RemoveCallback();
			gameObject.GameObject.OnChange -= UpdateCallback;
		}

		/// <summary>
		/// Runs when the watched object variable changes. The handler is removed from the old proxy
		/// before the new object's proxy is looked up, so the old object no longer triggers this
		/// action.
		/// </summary>
		private void UpdateCallback()
		{
			RemoveCallback();
			GetProxyComponent();
			AddCallback();
		}

		private void GetProxyComponent()
		{
			// Cleared first, so a missing object or an unmatched collision kind leaves no proxy
			// from the previous object.
			cachedProxy = null;

			var go = gameObject.GameObject.Value;
			if (go == null)
			{
				return;
			}

			switch (collision)
			{
				case Collision2DType.OnCollisionEnter2D:
					// Each collision kind has its own proxy component type, so the lookup depends
					// on the current value of collision.
					cachedProxy = PlayMakerFSM.GetEventHandlerComponent<PlayMakerCollisionEnter2D>(go);
					break;
				case Collision2DType.OnCollisionStay2D:
					cachedProxy = PlayMakerFSM.GetEventHandlerComponent<PlayMakerCollisionStay2D>(go);
					break;
				case Collision2DType.OnCollisionExit2D:
					cachedProxy = PlayMakerFSM.GetEventHandlerComponent<PlayMakerCollisionExit2D>(go);
					break;
				case Collision2DType.OnParticleCollision:
					cachedProxy = PlayMakerFSM.GetEventHandlerComponent<PlayMakerParticleCollision>(go);
					break;
			}
		}

		private void AddCallback()
		{
			if (cachedProxy == null)
			{
				return;
			}

			// The handler added must match the proxy type chosen in GetProxyComponent. Particle
			// collisions pass a GameObject rather than a Collision2D, so they use a separate
			// registration call.
			switch (collision)
			{
				case Collision2DType.OnCollisionEnter2D:
					cachedProxy.AddCollision2DEventCallback(CollisionEnter2D);
					break;
				case Collision2DType.OnCollisionStay2D:
					cachedProxy.AddCollision2DEventCallback(CollisionStay2D);
					break;
				case Collision2DType.OnCollisionExit2D:
					cachedProxy.AddCollision2DEventCallback(CollisionExit2D);
					break;
				case Collision2DType.OnParticleCollision:
					cachedProxy.AddParticleCollisionEventCallback(ParticleCollision);
					break;
			}
		}

		private void RemoveCallback()
		{
			if (cachedProxy == null)
			{
				return;
			}
			// Collision must hold the same value it had when AddCallback ran, so that the same
			// handler is removed from the same proxy.
			switch (collision)
			{
				case Collision2DType.OnCollisionEnter2D:
					cachedProxy.RemoveCollision2DEventCallback(CollisionEnter2D);
					break;
				case Collision2DType.OnCollisionStay2D:
					cachedProxy.RemoveCollision2DEventCallback(CollisionStay2D);
					break;
				case Collision2DType.OnCollisionExit2D:
					cachedProxy.RemoveCollision2DEventCallback(CollisionExit2D);
					break;
				case Collision2DType.OnParticleCollision:
					cachedProxy.RemoveParticleCollisionEventCallback(ParticleCollision);
					break;
			}
		}

		/// <summary>
		/// Force is the magnitude of the relative velocity. For example, a relative velocity of (3,
		/// 4) stores 5.
		/// </summary>
		private void StoreCollisionInfo(Collision2D collisionInfo)
		{
			storeCollider.Value = collisionInfo.gameObject;
			storeForce.Value = collisionInfo.relativeVelocity.magnitude;
		}

		/// <summary>
		/// These overrides handle only the owner path. When a proxy is used they do nothing, so the
		/// proxy handlers are the only route for a collision.
		/// </summary>
		public override void DoCollisionEnter2D(Collision2D collisionInfo)
		{
			if (gameObject.OwnerOption == OwnerDefaultOption.UseOwner)
			{
				CollisionEnter2D(collisionInfo);
			}
		}

		public override void DoCollisionStay2D(Collision2D collisionInfo)
		{
			if (gameObject.OwnerOption == OwnerDefaultOption.UseOwner)
			{
				CollisionStay2D(collisionInfo);
			}
		}

		public override void DoCollisionExit2D(Collision2D collisionInfo)
		{
			if (gameObject.OwnerOption == OwnerDefaultOption.UseOwner)
			{
				CollisionExit2D(collisionInfo);
			}
		}

		public override void DoParticleCollision(GameObject other)
		{
			if (gameObject.OwnerOption == OwnerDefaultOption.UseOwner)
			{
				ParticleCollision(other);
			}
		}

		/// <summary>
		/// Each handler checks the collision kind again before filtering by layer, so only the
		/// configured kind can send the event.
		/// </summary>
		private void CollisionEnter2D(Collision2D collisionInfo)
		{
			if (collision == Collision2DType.OnCollisionEnter2D)
			{
				if(PlayMakerHelper.LayerMatches(collideLayers, collisionInfo.gameObject.layer))
				{
					// Values are stored before the event is sent, so the state entered through
					// sendEvent can read them.
					StoreCollisionInfo(collisionInfo);
					Fsm.Event(sendEvent);
				}
			}
		}

		private void CollisionStay2D(Collision2D collisionInfo)
		{
			if (collision == Collision2DType.OnCollisionStay2D)
			{
				if(PlayMakerHelper.LayerMatches(collideLayers, collisionInfo.gameObject.layer))
				{
					StoreCollisionInfo(collisionInfo);
					Fsm.Event(sendEvent);
				}
			}
		}

		private void CollisionExit2D(Collision2D collisionInfo)
		{
			if (collision == Collision2DType.OnCollisionExit2D)
			{
				if(PlayMakerHelper.LayerMatches(collideLayers, collisionInfo.gameObject.layer))
				{
					StoreCollisionInfo(collisionInfo);
					Fsm.Event(sendEvent);
				}
			}
		}

		private void ParticleCollision(GameObject other)
		{
			if (collision == Collision2DType.OnParticleCollision)
			{
				if(PlayMakerHelper.LayerMatches(collideLayers, other.layer))
				{
					// A particle collision carries only the other object and no velocity, so the
					// stored force is 0.
					if (storeCollider != null)
					{
						storeCollider.Value = other;
					}
					storeForce.Value = 0;

					Fsm.Event(sendEvent);
				}
			}
		}

		/// <summary>
		/// Runs the physics 2D setup check on the watched object and returns its message.
		/// </summary>
		public override string ErrorCheck()
		{
			return ActionHelpers.CheckPhysics2dSetup(Fsm.GetOwnerDefaultTarget(gameObject));
		}
	}
}
