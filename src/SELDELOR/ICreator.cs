/*
 * Makes objects of T with New and disposes of them through Delete.
 */
namespace SELDELOR {
	public interface ICreator<T> {
		T New();
		void Delete(T o);
	}
}
