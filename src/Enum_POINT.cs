/*
 * Two point kinds in declaration order: GOLD is 0, ABRASIVE is 1.
 */
namespace Enum{
	public enum POINT{
		GOLD,
		ABRASIVE
	}
}
