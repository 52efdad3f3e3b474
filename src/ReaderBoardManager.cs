using UnityEngine;

// Reports the scores to the Play Games leaderboards through Social and shows the boards, as
// ArchieveManager does for the achievements.
public class ReaderBoardManager : MonoBehaviour {

	public enum ReaderBoardEnum
	{
		Readerboard_Sword,
		Readerboard_Gem,
		Readerboard_Monster,
		Readerboard_PVP,
		Readerboard_Boss,
	}

	[Header("Const val")]
	private const string READERBOARD_SWORD = "YOUR_LEADERBOARD_ID_SWORD";
	private const string READERBOARD_GEM = "YOUR_LEADERBOARD_ID_GEM";
	private const string READERBOARD_MONSTER = "YOUR_LEADERBOARD_ID_MONSTER";
	private const string READERBOARD_PVP = "YOUR_LEADERBOARD_ID_PVP";
	private const string READERBOARD_BOSS = "YOUR_LEADERBOARD_ID_BOSS";

	// The board ids are constants and GooglePlayManager has activated the platform before this
	// runs, so there is nothing to set up.
	public void InitReaderBoard()
	{
	}

	public void Req_ShowReaderBoardGUI()
	{
		// As ArchieveManager.Req_ShowArchieveGUI: shows the boards only when signed in, otherwise starts a login.
		if (Social.localUser.authenticated) {
			LogManager.instance.Req_Report_Log("Show ReaderBoard", Enum.LOG.GPGS);
			Social.Active.ShowLeaderboardUI ();
		} else {
			GooglePlayManager.instance.LoginGPGS ();
		}
	}

	public void Req_ReportReaderBoard(ReaderBoardEnum kind, int nScore)
	{
		string readerBoardKind = string.Empty;

		switch (kind) {
		case ReaderBoardEnum.Readerboard_Sword :
			readerBoardKind = READERBOARD_SWORD;
			break;
		case ReaderBoardEnum.Readerboard_Gem :
			readerBoardKind = READERBOARD_GEM;
			break;
		case ReaderBoardEnum.Readerboard_Monster :
			readerBoardKind = READERBOARD_MONSTER;
			break;
		case ReaderBoardEnum.Readerboard_PVP :
			readerBoardKind = READERBOARD_PVP;
			break;
		case ReaderBoardEnum.Readerboard_Boss :
			readerBoardKind = READERBOARD_BOSS;
			break;
		}

		Social.ReportScore((long)nScore, readerBoardKind, (bool success)=>{
			LogManager.instance.Req_Report_Log("Report ReaderBoard Kind : " + kind + " / Score : " + nScore + " / Success : " + success, Enum.LOG.GPGS);
		});
	}
}
