/*
 * Sets up a T with Initialize and undoes it with Uninitialize.
 */
namespace SELDELOR {
	public interface IInitializer<T> {
		void Initialize(T t);
		void Uninitialize(T t);
	}
}
