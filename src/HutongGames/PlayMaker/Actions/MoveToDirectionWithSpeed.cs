/*
 * Moves the owner every frame along a direction at a fixed speed. It never finishes, so it keeps
 * running for as long as its state is active.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class MoveToDirectionWithSpeed : FsmStateAction
	{
		[RequiredField]
        public FsmOwnerDefault gameObject;
        [RequiredField]
        public FsmVector2 direction;
        [RequiredField]
        public FsmFloat speed;

        Transform oTransform;
        public override void OnEnter()
        {
            var go= Fsm.GetOwnerDefaultTarget(gameObject);
            if(go != null)
            {
                oTransform = go.transform;
            }
        }
        
        public override void Reset()
        {
            gameObject = null;
            speed = null;
            oTransform= null;
        }
        
        public override void OnUpdate()
        {
            if(oTransform != null)
            {
                // The direction is normalized, so only speed sets the pace: speed 2 over a 0.5
                // second frame moves 1 unit. Translate moves along the object's local axes.
                oTransform.Translate(direction.Value.normalized *speed.Value *Time.deltaTime);
            }
        }
    }
}
