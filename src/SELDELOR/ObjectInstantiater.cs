/*
 * Creators that clone a Unity object from a prefab on New and destroy it with Object.Destroy on
 * Delete, keeping nothing for reuse. The second variant clones at a stored position and rotation.
 */
using UnityEngine;

namespace SELDELOR {
	public class ObjectInstantiater<T> : ICreator<T> where T : UnityEngine.Object {
		private T prefab = null;

		public ObjectInstantiater() {
		}

		public ObjectInstantiater(T p) {
			this.prefab = p;
		}

		public T Prefab {
			get { return this.prefab; }
			set { this.prefab = value; }
		}

		public virtual T New() {
			T o = null;
			// With no prefab set, New returns null instead of instantiating.
			if (this.prefab != null) {
				o = GameObject.Instantiate(this.prefab);
			}

			return o;
		}

		public virtual void Delete(T o) {
			GameObject.Destroy(o);
		}
	}

	public class ObjectInstantiater2<T> : ObjectInstantiater<T> where T : UnityEngine.Object {
		/// <summary>
		/// Clones go to the world origin with no rotation until Position or Quaternion is changed.
		/// </summary>
		private Vector3 position = new Vector3();
		private Quaternion quaternion = Quaternion.identity;

		public ObjectInstantiater2() {
		}

		public ObjectInstantiater2(T p) : base(p) {
		}

		public ObjectInstantiater2(T p, Vector3 pos, Quaternion q) : base(p) {
			this.position = pos;
			this.quaternion = q;
		}

		public Vector3 Position {
			get { return position; }
			set { position = value; }
		}

		public Quaternion Quaternion {
			get { return quaternion; }
			set { quaternion = value; }
		}

		public override T New() {
			return this.Prefab == null ? null : GameObject.Instantiate(this.Prefab, this.position, this.quaternion);
		}
	}
}
