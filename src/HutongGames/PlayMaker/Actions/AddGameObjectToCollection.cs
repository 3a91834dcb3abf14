/*
 * A PlayMaker action that adds its owner object to the _GameObjectCollection component on another
 * object, then finishes. If that object or its component is missing, it finishes without adding
 * anything.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Game")]
	public class AddGameObjectToCollection : FsmStateAction
	{
		[RequiredField]
		[Tooltip("物体.")]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		[Tooltip("集合的游戏物体.")]
		public FsmGameObject collectionObject;
		
        private _GameObjectCollection collection;

		public AddGameObjectToCollection() {}
		
		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
            var collectionGo = collectionObject.Value;
            if(collectionGo != null){
                // The component is looked up again on every entry, so a change to collectionObject
                // takes effect the next time the state is entered.
                collection = collectionGo.GetComponent<_GameObjectCollection>();
                if(collection != null){
                    collection.Add(go);
                }
            }
			Finish();
		}

		public override void Reset()
		{
			gameObject = null;
            collectionObject = null;
            collection = null;
		}
	}
}
