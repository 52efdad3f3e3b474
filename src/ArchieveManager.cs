/*
 * Connects game events to Google Play Games achievements through Unity's Social API. InitArchieve
 * sets the static instance. Req_ShowArchieveGUI opens the achievements screen, or starts a login
 * when no user is signed in. Req_ReportArchieve turns an ArchievedEnum value into its achievement
 * id and reports it as fully complete.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

//구글 계정 거인 후 실행 가능
public class ArchieveManager : MonoBehaviour {

	/// <summary>
	/// Fifteen members in five groups of three levels. Each maps one-to-one to a constant below
	/// through the switch in Req_ReportArchieve, so a new member needs both a constant and a case.
	/// </summary>
	public enum ArchievedEnum
	{	
		Archieve_Level1_Sword,
		Archieve_Level2_Sword,
		Archieve_Level3_Sword,
		
		Archieve_Level1_Gem,
		Archieve_Level2_Gem,
		Archieve_Level3_Gem,

		Archieve_Level1_Monster,
		Archieve_Level2_Monster,
		Archieve_Level3_Monster,

		Archieve_Level1_Slide,
		Archieve_Level2_Slide,
		Archieve_Level3_Slide,

		Archieve_Level1_Time,
		Archieve_Level2_Time,
		Archieve_Level3_Time,

	}
	[Header("Const val")]
	private const string ARCHIEVE_LEVEL1_SWORD = "YOUR_ACHIEVEMENT_ID_LEVEL1_SWORD";
	private const string ARCHIEVE_LEVEL2_SWORD = "YOUR_ACHIEVEMENT_ID_LEVEL2_SWORD";
	private const string ARCHIEVE_LEVEL3_SWORD = "YOUR_ACHIEVEMENT_ID_LEVEL3_SWORD";
	private const string ARCHIEVE_LEVEL1_GEM = "YOUR_ACHIEVEMENT_ID_LEVEL1_GEM";
	private const string ARCHIEVE_LEVEL2_GEM = "YOUR_ACHIEVEMENT_ID_LEVEL2_GEM";
	private const string ARCHIEVE_LEVEL3_GEM = "YOUR_ACHIEVEMENT_ID_LEVEL3_GEM";
	private const string ARCHIEVE_LEVEL1_MONSTER = "YOUR_ACHIEVEMENT_ID_LEVEL1_MONSTER";
	private const string ARCHIEVE_LEVEL2_MONSTER = "YOUR_ACHIEVEMENT_ID_LEVEL2_MONSTER";
	private const string ARCHIEVE_LEVEL3_MONSTER = "YOUR_ACHIEVEMENT_ID_LEVEL3_MONSTER";
	private const string ARCHIEVE_LEVEL1_SLIDE = "YOUR_ACHIEVEMENT_ID_LEVEL1_SLIDE";
	private const string ARCHIEVE_LEVEL2_SLIDE = "YOUR_ACHIEVEMENT_ID_LEVEL2_SLIDE";
	private const string ARCHIEVE_LEVEL3_SLIDE = "YOUR_ACHIEVEMENT_ID_LEVEL3_SLIDE";
	private const string ARCHIEVE_LEVEL1_TIME = "YOUR_ACHIEVEMENT_ID_LEVEL1_TIME";
	private const string ARCHIEVE_LEVEL2_TIME = "YOUR_ACHIEVEMENT_ID_LEVEL2_TIME";
	private const string ARCHIEVE_LEVEL3_TIME = "YOUR_ACHIEVEMENT_ID_LEVEL3_TIME";

	[Header("Instance")]
	public static ArchieveManager instance;



	public void InitArchieve()
	{
		// Only the first caller becomes instance; a second manager calling this leaves the first
		// in place.
		if(instance == null)
			instance = this;	
	}

	public void Req_ShowArchieveGUI()
	{
		// When the user is not signed in, this call only starts the login and does not itself open
		// the achievements screen.
		if (Social.localUser.authenticated) {
			LogManager.instance.Req_Report_Log("Show Archieve",Enum.LOG.ARCHIEVE);
			Social.Active.ShowAchievementsUI ();
		} else {
			GooglePlayManager.instance.LoginGPGS ();
		}
	}


	public void Req_ReportArchieve(ArchievedEnum kind)
	{
		string archievedKind = string.Empty;

		// Each defined enum value sets its own id. A value outside the enum matches no case and
		// leaves archievedKind at its initial value.
		switch (kind) {
		case ArchievedEnum.Archieve_Level1_Sword :
			archievedKind = ARCHIEVE_LEVEL1_SWORD;
			break;
		case ArchievedEnum.Archieve_Level2_Sword :
			archievedKind = ARCHIEVE_LEVEL2_SWORD;
			break;
		case ArchievedEnum.Archieve_Level3_Sword :
			archievedKind = ARCHIEVE_LEVEL3_SWORD;
			break;
		case ArchievedEnum.Archieve_Level1_Gem :
			archievedKind = ARCHIEVE_LEVEL1_GEM;
			break;
		case ArchievedEnum.Archieve_Level2_Gem :
			archievedKind = ARCHIEVE_LEVEL2_GEM;
			break;
		case ArchievedEnum.Archieve_Level3_Gem:
			archievedKind = ARCHIEVE_LEVEL3_GEM;
			break;
		case ArchievedEnum.Archieve_Level1_Monster:
			archievedKind = ARCHIEVE_LEVEL1_MONSTER;
			break;
		case ArchievedEnum.Archieve_Level2_Monster:
			archievedKind = ARCHIEVE_LEVEL2_MONSTER;
			break;
		case ArchievedEnum.Archieve_Level3_Monster:
			archievedKind = ARCHIEVE_LEVEL3_MONSTER;
			break;
		case ArchievedEnum.Archieve_Level1_Slide:
			archievedKind = ARCHIEVE_LEVEL1_SLIDE;
			break;
		case ArchievedEnum.Archieve_Level2_Slide:
			archievedKind = ARCHIEVE_LEVEL2_SLIDE;
			break;
		case ArchievedEnum.Archieve_Level3_Slide:
			archievedKind = ARCHIEVE_LEVEL3_SLIDE;
			break;
		case ArchievedEnum.Archieve_Level1_Time:
			archievedKind = ARCHIEVE_LEVEL1_TIME;
			break;
		case ArchievedEnum.Archieve_Level2_Time:
			archievedKind = ARCHIEVE_LEVEL2_TIME;
			break;
		case ArchievedEnum.Archieve_Level3_Time:
			archievedKind = ARCHIEVE_LEVEL3_TIME;
			break;

		}

		// 100 is the full progress value, so the achievement is reported as unlocked in one step
		// rather than in increments. The callback only writes a log entry.
		Social.ReportProgress(archievedKind,100, (bool success)=>{
			LogManager.instance.Req_Report_Log("Sucess to Report Archieve Kind : " +  kind,Enum.LOG.ARCHIEVE);
		});
	}
}
