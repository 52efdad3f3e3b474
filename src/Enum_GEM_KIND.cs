/*
 * Gem kinds with explicit values; NONE is 0, an unset field's default.
 */
namespace Enum{
	public enum GEM_KIND{
		NONE = 0,
		DAMAGE = 1,
		CRITICAL_DMG = 2,
		CRITICAL_RATE = 3
	}
}
