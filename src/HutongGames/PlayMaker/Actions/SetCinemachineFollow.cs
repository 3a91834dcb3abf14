/*
 * Points a Cinemachine virtual camera's Follow at the target object's transform, then finishes at
 * once. If the camera object, the target or the virtual camera component is missing, nothing
 * changes.
 */
using Cinemachine;
using UnityEngine;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("obrarix")]
	public class SetCinemachineFollow : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault cinemachine;

		[RequiredField]
		public FsmGameObject target;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(cinemachine);
			if (go != null && target.Value)
			{
				var virtualCamera = go.GetComponent<CinemachineVirtualCamera>();

				if (virtualCamera != null)
				{
					virtualCamera.Follow = target.Value.transform;
				}
			}

			Finish();
		}

		public override void Reset()
		{
			cinemachine = null;
			target = null;
		}
	}
}
