/*
 * When the state is entered, sets the enabled flag of a Collider2D on the owner object and then
 * finishes at once. If the object or the collider is missing, it does nothing.
 */
using UnityEngine;

using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class EnableCollider2D : FsmStateAction
	{
        [RequiredField]
        public FsmOwnerDefault gameObject;
		public bool enabled = true;

		public override void OnEnter()
		{
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);

            if (go != null)
            {
                // GetComponent returns only one Collider2D, so any other colliders on the object
                // keep their current state.
                Collider2D col = go.GetComponent<Collider2D>();

                if(col != null)
                {
                    col.enabled = enabled;
                }
            }

			Finish();
		}

		public override void Reset()
        {
            enabled = true;
        }
	}
}
