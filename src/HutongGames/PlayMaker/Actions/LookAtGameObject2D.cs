/*
 * Rotates the owner so that its local head direction points at a target in the XY plane. This runs
 * once when the state is entered, or on each frame when everyFrame is set.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class LookAtGameObject2D : FsmStateAction
	{
		[RequiredField]
        public FsmOwnerDefault gameObject;
        [RequiredField]
        public FsmGameObject target;
		[RequiredField]
		public FsmVector2 head= Vector2.right;
        public bool everyFrame;
		
        Transform oTransform;
        public override void OnEnter()
        {
			GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go != null)
			{
                oTransform = go.transform;
                LookAt ();
            }
            
            if(!everyFrame)
                Finish();
        }
		
        void LookAt()
        {
			if(oTransform != null)
			{
                var targetTransform = target.GetTransform();
                
                if(targetTransform != null)
                {
                    // Assigning the Vector3 difference to a Vector2 drops z, so only the offset in
                    // the plane is used.
                    Vector2 to = target.GetTransform().position - oTransform.position;
					// The rotation is replaced outright, turning head onto the direction. With
					// head (1,0) and a target straight above, the result is 90 degrees about z.
					oTransform.rotation = Quaternion.FromToRotation (head.Value, to.normalized);
				}
			}
        }
        
        public override void Reset()
        {
            gameObject = null;
            target = null;
			head= Vector2.right;
            everyFrame = false;
        }
        
        public override void OnUpdate()
        {
            if(everyFrame)
                LookAt();
        }
    }
}
