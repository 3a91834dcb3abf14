/*
 * ICreator that builds each object with new T(); Delete does nothing with it.
 */
using UnityEngine;

namespace SELDELOR {
	public class Instantiater<T> : ICreator<T> where T : new() {
		public Instantiater() {
		}

		public virtual T New() {
			return new T();
		}

		public virtual void Delete(T o) {
		}
	}
}
