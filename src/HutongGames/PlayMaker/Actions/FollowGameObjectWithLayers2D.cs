/*
 * Moves the follower toward a collider on the chosen layers that overlaps the owner's Collider2D,
 * speeding up while such a target exists and slowing down when it is lost. OnPreprocess turns on
 * late-update handling so that OnLateUpdate runs. Each late update searches again, then adjusts
 * speed and position.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using SELDELOR;



namespace HutongGames.PlayMaker.Actions
{
    public class FollowGameObjectWithLayers2D : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault follower;

        [UIHint(UIHint.Layer)]
        [Tooltip("Filter by Layer.")]
        public FsmInt[] collideLayers;

        public FsmFloat followingSpeed;
        public FsmFloat acceleration;
        public FsmFloat deceleration;


        Transform followerTransform;
        Transform targetTransform;
        float curSpeed;

        ContactFilter2D filter;
        Collider2D[] found;
        Collider2D collider;
        

        public override void OnEnter()
        {
            filter = new ContactFilter2D();
            found = new Collider2D[1];

            // Taken from the owner, not the follower, so overlaps are tested around the owner;
            // without one, FindTarget never finds a target.
            collider = Owner.GetComponent<Collider2D>();
        }

        void FindTarget()
        {
            targetTransform = null;

            GameObject go = Fsm.GetOwnerDefaultTarget(follower);
            if(go != null && collider !=null)
            {
                followerTransform = go.transform;

                filter.SetLayerMask(ActionHelpers.LayerArrayToLayerMask(collideLayers, false));

                found[0] = null;
                // Only the first overlap in the one-slot buffer becomes the target. The slot is
                // cleared first so a stale collider is never reused.
                int count = collider.OverlapCollider(filter, found);
                if(count > 0)
                {
                    targetTransform = found[0].transform;
                }

                
            }
        }


        public override void OnPreprocess()
        {
            Fsm.HandleLateUpdate = true;
        }

        public override void Reset()
        {
            collideLayers = null;
            followingSpeed = null;
            acceleration = null;
            deceleration = null;
            targetTransform = null;
        }

        public override void OnLateUpdate()
        {

            FindTarget();

            // When there is no target and Math.Is0 holds for the speed, nothing moves. Reaching
            // the target's exact position resets the speed to zero.
            if (null == targetTransform && Math.Is0(curSpeed))
            {

            }
            else if (targetTransform != null && targetTransform.position == followerTransform.position)
            {
                curSpeed = 0;
            }
            else
            {
                UpdateCurrentSpeed();
                UpdatePosition();
            }
        }

        void UpdatePosition()
        {
            if (targetTransform != null)
            {
                Vector3 position = Vector3.MoveTowards(followerTransform.position, targetTransform.position, curSpeed * Time.deltaTime);
                followerTransform.position = position;
            }
        }



        void UpdateCurrentSpeed()
        {

            if (targetTransform != null)
            {
                // Example: acceleration 2 at 0.5 seconds per frame adds 1 per frame, clamped to
                // followingSpeed. Without a target the speed only decays, since UpdatePosition
                // moves only toward a present target.
                curSpeed += acceleration.Value * Time.deltaTime;
            }
            else
            {
                curSpeed -= deceleration.Value * Time.deltaTime;
            }



            curSpeed = Mathf.Clamp(curSpeed, 0, followingSpeed.Value);
        }


    }
}
