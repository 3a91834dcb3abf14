/*
 * State action that sizes and places a BoxCollider2D from a Rect: the size is copied and the
 * offset is the rect's center minus the object's position, once on entry or on every update.
 */
using HutongGames.PlayMaker.Internal;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SetBoxCollider2DWithRect : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmRect rect;

		public bool everyFrame;

		private Transform oTransform;

		private BoxCollider2D box;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go != null)
			{
				// Both the collider and transform are cached here; Set does nothing when the
				// object has no BoxCollider2D.
				box = go.GetComponent<BoxCollider2D>();
				oTransform = go.transform;
				Set();
			}

			if(!everyFrame)
			{
				Finish();
			}
		}

		public override void Reset()
		{
			gameObject = null;
			rect = null;
			everyFrame = false;
		}

		void Set()
		{
			if (box != null && oTransform != null)
			{
				box.size = rect.Value.size;
				// A rect centered at (5,3) on an object at (2,1) gives offset (3,2); the Vector2
				// cast drops z.
				box.offset = rect.Value.center - (Vector2)oTransform.position;
			}
		}

		public override void OnUpdate()
		{
			if(everyFrame)
			{
				Set();
			}
		}
	}
}
