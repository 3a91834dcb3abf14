/*
 * Passes New and Delete through to its creator while recording in a HashSet each object handed out
 * and not yet deleted; null results are not recorded.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SELDELOR {
	public class SetCache<T> : ICreator<T> where T : class {
		private ICreator<T> creator = null;
		protected HashSet<T> m_set = new HashSet<T>();

		public SetCache() {
		}

		public SetCache(ICreator<T> c) {
			this.creator = c;
		}

		public ICreator<T> Creator {
			get { return this.creator; }
			set { this.creator = value; }
		}

		public virtual T New() {
			T o = null;
			if (this.creator != null) {
				o = this.creator.New();
			}
			if (o != null) {
				this.m_set.Add(o);
			}

			return o;
		}

		public virtual void Delete(T t) {
			// Delete reaches the creator even for null objects or objects it never handed out.
			if (this.creator != null) {
				this.creator.Delete(t);
			}
			if (t != null) {
				this.m_set.Remove(t);
			}
		}
	}
}
