/*
 * YOU is declared equal to PLAYER, so both names hold value 0.
 */
namespace Enum{
	public enum MAN_KIND{
		PLAYER,
		ENEMY,
		YOU = PLAYER
	}
}
