/*
 * Boss indexes from zero; members hold 0, 2, 3 and 4, none 1.
 */
namespace Enum{
	public enum BOSS_IDX{
		BOSS_1 = 0,
		BOSS_3 = 2,
		BOSS_4 = 3,
		BOSS_5 = 4
	}
}
