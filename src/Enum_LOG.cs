/*
 * Log report kinds; LogManager prints the member's name inside square brackets.
 */
namespace Enum{
	public enum LOG{
		GPGS,
		ARCHIEVE,
		CLOULD,
		IAP,
		ADS,
		COUPON,
		NETWORK,
		PVP
	}
}
