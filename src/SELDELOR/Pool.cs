/*
 * ICreator that adds set-up and tear-down to another creator. New gets an object from the creator
 * and then calls Initialize, and Delete calls Uninitialize before passing the object back to the
 * creator.
 */
using UnityEngine;

namespace SELDELOR {
	public class Pool<T> : ICreator<T> where T : class {
		private ICreator<T> creator = null;
		private IInitializer<T> m_initializer = null;

		public Pool(ICreator<T> _creator) {
			this.creator = _creator;
			this.m_initializer = null;
		}

		public Pool(ICreator<T> _creator, IInitializer<T> initializer) {
			this.creator = _creator;
			this.m_initializer = initializer;
		}

		public IInitializer<T> Initializer {
			get { return this.m_initializer; }
			set { this.m_initializer = value; }
		}

		public virtual T New() {
			T o = default(T);
			if (this.creator != null) {
				o = this.creator.New();
			}
			// Initialize also runs when the creator returned null, so the initializer must accept
			// null, as ObjectLoader does.
			if (this.m_initializer != null) {
				this.m_initializer.Initialize(o);
			}

			return o;
		}

		public virtual void Delete(T t) {
			if (this.m_initializer != null) {
				this.m_initializer.Uninitialize(t);
			}

			if (this.creator != null) {
				this.creator.Delete(t);
			}
		}
	}
}
