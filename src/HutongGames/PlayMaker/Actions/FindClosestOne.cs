/*
 * Picks the member of a _GameObjectCollection nearest to the owner target, stores it, and sends
 * ifFound or ifNotFound. OnEnter resolves the target and the collection into fields shared with
 * Find and runs one search immediately. When an interval is set, it also starts a coroutine that
 * repeats the search every interval seconds until OnExit stops it.
 */
using UnityEngine;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions
{
    public class FindClosestOne : FsmStateAction
    {
       
        [RequiredField]
        public FsmOwnerDefault gameObject;

        [RequiredField]
        public FsmGameObject collectionObject;

        [RequiredField]
        public FsmGameObject storeClosest;

        public FsmEventTarget eventTarget;
        public FsmEvent ifFound;
        public FsmEvent ifNotFound;

        public FsmFloat interval;

        Coroutine coroutine;
        _GameObjectCollection collection;
        GameObject go;



        public override void OnEnter()
        {
            go = Fsm.GetOwnerDefaultTarget(gameObject);
            // Cleared on each entry so a collection from an earlier entry is never searched. It is
            // set only when both the collection object and the owner target exist, which lets Find
            // use go without checking it.
            collection = null;

            GameObject g = collectionObject.Value;
            if(g !=null && go != null)
            {
                collection = g.GetComponent<_GameObjectCollection>();
                if(collection != null)
                {
                    if(!interval.IsNone)
                        coroutine = StartCoroutine(DoFind());
                    else
                        DoFind();
                }
            }
            Find();
        }

        System.Collections.IEnumerator DoFind()
        {
            while (true)
            {
                yield return new UnityEngine.WaitForSeconds(interval.Value);
                Find();
            }
        }

        GameObject Find()
        {
            GameObject closest = null;
            // Candidates are ranked by their SqrDistance value, and MaxValue as the start lets any
            // finite value win. The strict less-than keeps the first of equally ranked candidates.
            float closestSqrDistance = float.MaxValue;

            FsmEvent tEvent = ifNotFound;

            if (collection != null)
            foreach (var candidate in collection)
            {
                if (candidate != null)
                {
                    float d = go.SqrDistance(candidate);
                    if (d < closestSqrDistance)
                    {
                        closest = candidate;
                        closestSqrDistance = d;
                        tEvent = ifFound;
                    }
                }
            }

            // With no collection, or only null entries, closest stays null, so the stored variable
            // is cleared and ifNotFound is sent.
            storeClosest.Value = closest;

            Fsm.Event(eventTarget, tEvent);

            return closest;
        }

        public override void OnExit()
        {
            if(coroutine !=null)
            {
                StopCoroutine(coroutine);
                coroutine = null;
            }
            
        }

        public override void Reset()
        {
            collectionObject = null;
            interval = null;
            ifFound = null;
            storeClosest = null;

            coroutine = null;
            collection = null;
        }
    }
}
