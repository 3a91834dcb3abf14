/*
 * Reads the sorting order of the target's SpriteRenderer into an FSM int, once or on every update
 * when everyFrame is set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class GetOrderInLayer : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;

        [RequiredField]
        public FsmInt storeOrder;

        public bool everyFrame;

        SpriteRenderer spriteRender;

        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(gameObject);
            if(go != null)
            {
                // Looked up once on entry and reused by Do. If the target or renderer is missing,
                // storeOrder keeps its previous value.
                spriteRender = go.GetComponent<SpriteRenderer>();
            }

            Do();

            if (!everyFrame)
                Finish();
        }

        void Do()
        {
            if(spriteRender != null)
            {
                // Read fresh on each call, so order changes made while the state runs are picked
                // up.
                storeOrder.Value = spriteRender.sortingOrder;
            }
        }

        public override void Reset()
        {
            gameObject = null;
            storeOrder = null;
            everyFrame = false;
            spriteRender = null;
        }

        public override void OnUpdate()
        {
            Do();
        }
    }
}
