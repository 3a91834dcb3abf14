/*
 * QueueCache that keeps at most limit released objects and drops the oldest when full: with limit
 * 2 and queue [a, b], Delete(c) leaves [b, c].
 */
using UnityEngine;

namespace SELDELOR {
	public class LimitedCache<T> : QueueCache<T> where T : class {
		public QueueCache<T> cache = null;

		public LimitedCache() {
		}

		public LimitedCache(ICreator<T> c) : base(c) {
		}

		public LimitedCache(int l, ICreator<T> c) : base(c) {
			this.limit = l;
		}

		private int m_nLimit = int.MaxValue;
		public int limit {
			get { return this.m_nLimit; }
			// Values below 1 are stored as 1.
			set { this.m_nLimit = value < 1 ? 1 : value; }
		}

		public override T New() {
			// When the public cache field is set, New draws from it instead of from this queue.
			return this.cache == null ? base.New() : this.cache.New();
		}

		public override void Delete(T t) {
			if (t != null) {
				if (this.limit == this.m_queObjects.Count) {
					// if the queue is full, remove the oldest one, keep this fresh one
					this.m_queObjects.Dequeue();
				}

				base.Delete(t);
			}
		}
	}
}
