/*
 * PlayMaker action that shows an indicator sprite only while the `to` object is outside the main
 * camera's view and re-places it each frame. It never calls Finish, so it runs until the state is
 * left.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions {
	public class Indicator : FsmStateAction {
		[RequiredField]
		public FsmOwnerDefault indicator;
		[RequiredField]
		public FsmGameObject from;
		[RequiredField]
		public FsmGameObject to;

		private Transform iTransform = null;
		private SpriteRenderer indicatorSR = null;

		public override void OnEnter() {
			GameObject o = Fsm.GetOwnerDefaultTarget(indicator);
			if (o != null) {
				iTransform = o.transform;
				indicatorSR = o.GetComponent<SpriteRenderer>();
			}
		}

		public override void OnExit() {
		}

		public override void Reset() {
		}

		/// <summary>
		/// Returns false when `to` has no transform, so a missing target hides the indicator;
		/// Rect.Contains with a Vector3 tests only x and y.
		/// </summary>
		bool IsTargetInvisible() {
			bool b = false;

			Rect r = Camera.main.OrthographicViewRect();
			Transform t = to.GetTransform();
			if (t != null) {
				b = !r.Contains(t.position);
			}

			return b;
		}

		public override void OnUpdate() {
			if (iTransform == null || indicatorSR == null) {
				return;
			}
			bool show = false;
			Transform f = from.GetTransform();
			if (IsTargetInvisible() && f != null) {
				// The indicator sits where the line from `from` to the target leaves the view.
				Vector2 p;
				if (LineRectIntersection.ExitPoint(f.position, to.GetTransform().position, Camera.main.OrthographicViewRect(), out p)) {
					// Only x and y move; the indicator keeps its own z.
					iTransform.position = new Vector3(p.x, p.y, iTransform.position.z);
					show = true;
				}
			}
			indicatorSR.enabled = show;
		}
	}
}
