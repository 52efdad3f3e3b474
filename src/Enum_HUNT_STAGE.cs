/*
 * NONE is 0, an unset field's default; HUNT is 1, BOSS 2.
 */
namespace Enum{
	public enum HUNT_STAGE{
		NONE,
		HUNT,
		BOSS
	}
}
