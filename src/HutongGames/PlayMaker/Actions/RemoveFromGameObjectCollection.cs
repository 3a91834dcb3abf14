/*
 * State action that takes the object in goCollection, gets its _GameObjectCollection component and
 * calls Remove with the given object, then finishes at once; a missing object or component skips
 * the removal but still finishes.
 */
using HutongGames.PlayMaker.Internal;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class RemoveFromGameObjectCollection : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault goCollection;

		[RequiredField]
		public FsmGameObject gameObject;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(goCollection);
			if (go != null)
			{
				var col = go.GetComponent<_GameObjectCollection>();
				if (col != null)
				{
					col.Remove(gameObject.Value);
				}
			}
			Finish();
		}

		public override void Reset()
		{
			goCollection = null;
			gameObject = null;
		}
	}
}
