/*
 * PURCHASE takes 0, so HELMET through RING run from 1 to 7.
 */
namespace Enum{
	public enum EQUIPMENT_ITEM{
		PURCHASE,
		HELMET,
		ARMOR,
		GLOVES,
		BOOTS,
		NECKLACE,
		EARRING,
		RING
	}
}
