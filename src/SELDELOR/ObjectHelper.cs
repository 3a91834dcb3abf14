/*
 * IInitializer implementations that pools call when handing an object out (Initialize) and taking
 * it back (Uninitialize). They toggle a GameObject's active state, forward to an inner
 * initializer, reset the object, run stored delegates, or run a collection of initializers in
 * turn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace SELDELOR {
    /// <summary>
    /// Default initializer of GameObjectPool: objects are activated when handed out and deactivated
    /// when returned, and null objects are skipped.
    /// </summary>
    public class ObjectLoader : IInitializer<GameObject> {
        public ObjectLoader() {
        }

        public virtual void Initialize(GameObject o) {
            if (o != null) {
                o.SetActive(true);
            }
        }

        public virtual void Uninitialize(GameObject o) {
            if (o != null) {
                o.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Forwards both calls to an optional inner initializer; the parameterless constructor leaves
    /// none, so both calls do nothing unless overridden.
    /// </summary>
    public abstract class InitializerWrapper<T> : IInitializer<T> {
        private IInitializer<T> core = null;

        public InitializerWrapper() {
        }

        public InitializerWrapper(IInitializer<T> c) {
            this.core = c;
        }

        public virtual void Initialize(T t) {
            if (this.core != null) {
                this.core.Initialize(t);
            }
        }

        public virtual void Uninitialize(T t) {
            if (this.core != null) {
                this.core.Uninitialize(t);
            }
        }
    }

    /// <summary>
    /// Initialize does nothing and Uninitialize calls Reset, so an object's state is cleared when
    /// it is returned rather than when it is reused.
    /// </summary>
    public class Reseter<T> : IInitializer<T> where T : IResettable {
        public Reseter() {
        }

        public virtual void Initialize(T b) {
        }

        public virtual void Uninitialize(T b) {
            if (b != null) {
                b.Reset();
            }
        }
    }

	public class ActionsInitializer<T> : IInitializer<T> {
		public System.Action<T> initAction;
		public System.Action<T> uninitAction;

		public ActionsInitializer() {}
		public ActionsInitializer(System.Action<T> initAction, System.Action<T> uninitAction) {
			this.initAction = initAction;
			this.uninitAction = uninitAction;
		}

		public virtual void Initialize(T t) {
			if (this.initAction != null) {
				this.initAction(t);
			}
		}

		public virtual void Uninitialize(T t) {
			if (this.uninitAction != null) {
				this.uninitAction(t);
			}
		}
	}

    /// <summary>
    /// Runs each non-null member in the collection's iteration order, for Uninitialize as well as
    /// Initialize, so the order is not reversed on return.
    /// </summary>
    public class SerialInitializer<T> : IInitializer<T> {
		private ICollection<IInitializer<T>> series;

        public SerialInitializer() {
			this.series = new List<IInitializer<T>>();
        }

        public SerialInitializer(ICollection<IInitializer<T>> s) {
            // The collection is stored by reference, so Add and Remove change the caller's
            // collection and the caller's later changes apply here.
            this.series = s;
        }

        public virtual void Initialize(T t) {
            foreach (IInitializer<T> i in this.series) {
                if (i != null) {
                    i.Initialize(t);
                }
            }
        }

        public virtual void Uninitialize(T t) {
            foreach (IInitializer<T> i in this.series) {
                if (i != null) {
                    i.Uninitialize(t);
                }
            }
        }

        public void Add(IInitializer<T> item) {
            this.series.Add(item);
        }

        public void Remove(IInitializer<T> item) {
            this.series.Remove(item);
        }
    }
}
