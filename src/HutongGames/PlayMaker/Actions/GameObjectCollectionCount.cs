/*
 * Counts the entries of a _GameObjectCollection on the target object into an FSM int, either once
 * or on each update when everyFrame is set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class GameObjectCollectionCount : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault collection;

        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmInt storeCount;

        public bool everyFrame;

        public bool countNull = true;
        _GameObjectCollection col;

        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(collection);
            if(go != null)
            {
                // Cached for Do, which runs on entry and again from OnUpdate.
                col = go.GetComponent<_GameObjectCollection>();
            }

            Do();

            if (!everyFrame)
                Finish();
        }

        void Do()
        {
            int n = 0;
            if(col != null)
            {
                // With countNull set, the collection's Count is taken directly. Otherwise only
                // non-null entries are counted, so entries A, null, B give 2.
                if (countNull)
                {
                    n = col.Count;
                }
                else
                {
                    foreach(var go in col)
                    {
                        if(go != null)
                        {
                            n++;
                        }
                    }
                }
            }

            // With no collection found, the stored count is 0.
            storeCount.Value = n;
        }

        public override void Reset()
        {
            collection = null;
            storeCount = null;
            everyFrame = false;

            countNull = true;
            col = null;
        }

        public override void OnUpdate()
        {
            Do();
        }
    }
}
