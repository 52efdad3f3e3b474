/*
 * Two packet kinds in declaration order: INFORMATION is 0, ACTION is 1.
 */
namespace Enum{
	public enum PACKETKIND{
		INFORMATION,
		ACTION
	}
}
