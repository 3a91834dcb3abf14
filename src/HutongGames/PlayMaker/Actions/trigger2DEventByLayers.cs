/*
 * Sends an event when a 2D trigger contact of the chosen kind involves a collider whose layer is
 * in a list, storing that collider's object and layer first. When the action uses the FSM owner,
 * OnPreprocess sets the FSM's trigger flags and contacts arrive through the DoTrigger overrides.
 * For any other object it fetches the matching event handler proxy and registers a callback only
 * while the state is active, moving it if the object variable changes. Both routes end in the same
 * per-kind handler, which checks kind and layer.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class Trigger2DEventByLayers : FsmStateAction
	{
		[Tooltip("The GameObject to detect collisions on.")]
		public FsmOwnerDefault gameObject;

		[Tooltip("The type of trigger event to detect.")]
		public Trigger2DType trigger;

		[UIHint(UIHint.Layer)]
		[Tooltip("Filter by Layer.")]
		public FsmInt[] collideLayers;

		[Tooltip("Event to send if the trigger event is detected.")]
		public FsmEvent sendEvent;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the GameObject that collided with the Owner of this FSM.")]
		public FsmGameObject storeCollider;

		[UIHint(UIHint.Variable)]
		public FsmInt storeLayer;

		/// <summary>
		/// Proxy on the specified object that holds this action's callback. It is null when the
		/// owner is used or no object is set.
		/// </summary>
		PlayMakerProxyBase cachedProxy;

		public override void Reset()
		{
			gameObject = null;
			trigger = Trigger2DType.OnTriggerEnter2D;
			collideLayers = null;
			sendEvent = null;
			storeCollider = null;
			storeLayer = null;
		}

		public override void OnPreprocess()
		{
			// Only the flag for the chosen kind is set, so the FSM receives just that trigger
			// message.
			if (gameObject.OwnerOption == OwnerDefaultOption.UseOwner)
			{
				switch (trigger)
				{
					case Trigger2DType.OnTriggerEnter2D:
						Fsm.HandleTriggerEnter2D = true;
						break;
					case Trigger2DType.OnTriggerStay2D:
						Fsm.HandleTriggerStay2D = true;
						break;
					case Trigger2DType.OnTriggerExit2D:
						Fsm.HandleTriggerExit2D = true;
						break;
				}
			}
			else
			{
				GetProxyComponent();
			}
		}

		public override void OnEnter()
		{
			if (gameObject.OwnerOption == OwnerDefaultOption.UseOwner) return;

			// Reuses the proxy found during preprocess when there is one.
			if (cachedProxy == null) GetProxyComponent();
			AddCallback();
			// Subscribing to the variable's changes lets UpdateCallback move the registration when
			// a different object is assigned; OnExit removes both.
			gameObject.GameObject.OnChange += UpdateCallback;
		}

		public override void OnExit()
		{
			if (gameObject.OwnerOption == OwnerDefaultOption.UseOwner) return;

			RemoveCallback();
			gameObject.GameObject.OnChange -= UpdateCallback;
		}

		void UpdateCallback()
		{
			// Removing first matters, since GetProxyComponent overwrites cachedProxy and the old
			// proxy would otherwise keep calling this action.
			RemoveCallback();
			GetProxyComponent();
			AddCallback();
		}

		void GetProxyComponent()
		{
			// Cleared first so an empty object variable leaves no stale proxy, and AddCallback
			// then does nothing.
			cachedProxy = null;

			var go = gameObject.GameObject.Value;
			if (go == null) return;

			switch (trigger)
			{
				case Trigger2DType.OnTriggerEnter2D:
					cachedProxy =
						PlayMakerFSM.GetEventHandlerComponent<PlayMakerTriggerEnter2D>(go);
					break;
				case Trigger2DType.OnTriggerStay2D:
					cachedProxy =
						PlayMakerFSM.GetEventHandlerComponent<PlayMakerTriggerStay2D>(go);
					break;
				case Trigger2DType.OnTriggerExit2D:
					cachedProxy =
						PlayMakerFSM.GetEventHandlerComponent<PlayMakerTriggerExit2D>(go);
					break;
			}
		}

		void AddCallback()
		{
			if (cachedProxy == null) return;

			switch (trigger)
			{
				case Trigger2DType.OnTriggerEnter2D:
					cachedProxy.AddTrigger2DEventCallback(TriggerEnter2D);
					break;
				case Trigger2DType.OnTriggerStay2D:
					cachedProxy.AddTrigger2DEventCallback(TriggerStay2D);
					break;
				case Trigger2DType.OnTriggerExit2D:
					cachedProxy.AddTrigger2DEventCallback(TriggerExit2D);
					break;
			}
		}

		void RemoveCallback()
		{
			if (cachedProxy == null) return;

			switch (trigger)
			{
				case Trigger2DType.OnTriggerEnter2D:
					cachedProxy.RemoveTrigger2DEventCallback(TriggerEnter2D);
					break;
				case Trigger2DType.OnTriggerStay2D:
					cachedProxy.RemoveTrigger2DEventCallback(TriggerStay2D);
					break;
				case Trigger2DType.OnTriggerExit2D:
					cachedProxy.RemoveTrigger2DEventCallback(TriggerExit2D);
					break;
			}
		}

		void StoreCollisionInfo(Collider2D collisionInfo)
		{
			// Both variables are written before the event is sent, so the state it leads to can
			// read them.
			storeCollider.Value = collisionInfo.gameObject;
			storeLayer.Value = collisionInfo.gameObject.layer;
		}

		public override void DoTriggerEnter2D(Collider2D other)
		{
			// The override only relays contacts when the owner is the watched object; otherwise
			// the proxy route delivers them.
			if (gameObject.OwnerOption == OwnerDefaultOption.UseOwner)
			{
				TriggerEnter2D(other);
			}
		}

		public override void DoTriggerStay2D(Collider2D other)
		{
			if (gameObject.OwnerOption == OwnerDefaultOption.UseOwner)
			{
				TriggerStay2D(other);
			}
		}

		public override void DoTriggerExit2D(Collider2D other)
		{
			if (gameObject.OwnerOption == OwnerDefaultOption.UseOwner)
			{
				TriggerExit2D(other);
			}
		}

		void TriggerEnter2D(Collider2D other)
		{
			// Each handler ignores contacts of any other kind.
			if (trigger != Trigger2DType.OnTriggerEnter2D)
				return;

			if (PlayMakerHelper.LayerMatches(collideLayers, other.gameObject.layer))
			{
				StoreCollisionInfo(other);
				Fsm.Event(sendEvent);
			}
		}

		void TriggerStay2D(Collider2D other)
		{
			if (trigger != Trigger2DType.OnTriggerStay2D)
				return;

			if (PlayMakerHelper.LayerMatches(collideLayers, other.gameObject.layer))
			{
				StoreCollisionInfo(other);
				Fsm.Event(sendEvent);
			}
		}

		void TriggerExit2D(Collider2D other)
		{
			if (trigger != Trigger2DType.OnTriggerExit2D)
				return;

			if (PlayMakerHelper.LayerMatches(collideLayers, other.gameObject.layer))
			{
				StoreCollisionInfo(other);
				Fsm.Event(sendEvent);
			}
		}

		public override string ErrorCheck()
		{
			// Checks the 2D physics setup of the resolved object for the editor.
			return ActionHelpers.CheckPhysics2dSetup(Fsm.GetOwnerDefaultTarget(gameObject));
		}
	}
}
