/*
 * Three members in order: NORMAL is 0, EXP_BUF 1 and AUTO 2.
 */
namespace Enum{
	public enum SWORD_UPGRADE{
		NORMAL,
		EXP_BUF,
		AUTO
	}
}
