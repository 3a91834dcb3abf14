/*
 * Exposes one parameterless Reset that returns nothing.
 */
namespace SELDELOR {
	public interface IResettable {
		void Reset();
	}
}
