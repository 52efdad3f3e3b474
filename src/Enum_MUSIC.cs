/*
 * Sound_Manager loads the Resources clip under Music/ named after each member.
 */
namespace Enum{
	public enum MUSIC{
		TITLE,
		STORY,
		SWORD_VIEW,
		SWORD_UPGRADE,
		JEWEL_UPGRADE,
		HUNT,
		BOSS,
		PVP
	}
}
