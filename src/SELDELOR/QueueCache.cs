/*
 * First-in, first-out store of released objects. New hands out the oldest one, then falls back to
 * the creator, then to null; Delete queues non-null objects and never passes them to the creator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace SELDELOR {
	public class QueueCache<T> : ICreator<T> where T : class {
		private ICreator<T> creator = null;
		protected Queue<T> m_queObjects = new Queue<T>();

		public QueueCache() {
		}

		public QueueCache(ICreator<T> c) {
			this.creator = c;
		}

		public ICreator<T> Creator {
			get { return this.creator; }
			set { this.creator = value; }
		}

		public virtual T New() {
			T o = default(T);
			if (this.m_queObjects.Count != 0) {
				o = m_queObjects.Dequeue();
			}
			else if (this.creator != null) {
				o = this.creator.New();
			}

			return o;
		}

		public virtual void Delete(T o) {
			// The Contains check, a linear scan, keeps one object from being queued twice and
			// later handed to two callers.
			if (o != null && !this.m_queObjects.Contains(o)) {
				this.m_queObjects.Enqueue(o);
			}
		}
	}
}
