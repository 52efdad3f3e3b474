/*
 * Three library sections numbered in order: SWORD 0, JEWEL 1, MONSTER 2.
 */
namespace Enum{
	public enum LIBRARY{
		SWORD,
		JEWEL,
		MONSTER
	}
}
