/*
 * ICreator that puts a SetCache in front of a QueueCache wrapping the given creator. New takes the
 * oldest released object or asks the creator for a fresh one, and Delete queues the object for
 * reuse instead of passing it to the creator.
 */
using UnityEngine;

namespace SELDELOR {
	public class Buffer<T> : ICreator<T> where T : class {
		protected QueueCache<T> m_cacheUnavailables = null;
		protected SetCache<T> m_creatorAvailables = null;

		public Buffer() {
			this.m_cacheUnavailables = new QueueCache<T>();
			this.m_creatorAvailables = new SetCache<T>(this.m_cacheUnavailables);
		}

		public Buffer(ICreator<T> c) {
			this.m_cacheUnavailables = new QueueCache<T>(c);
			this.m_creatorAvailables = new SetCache<T>(this.m_cacheUnavailables);
		}

		/// <summary>
		/// Reads and swaps the inner QueueCache's creator; objects already queued are still handed
		/// out first.
		/// </summary>
		public ICreator<T> creator {
			get {
				ICreator<T> t = null;
				if (this.m_cacheUnavailables != null) {
					t = this.m_cacheUnavailables.Creator;
				}
				return t;
			}

			set {
				if (this.m_cacheUnavailables != null) {
					this.m_cacheUnavailables.Creator = value;
				}
			}
		}

		public virtual T New() {
			T o = default(T);
			if (this.m_creatorAvailables != null) {
				o = this.m_creatorAvailables.New();
			}
			return o;
		}

		public virtual void Delete(T o) {
			if (this.m_creatorAvailables != null) {
				this.m_creatorAvailables.Delete(o);
			}
		}
	}
}
