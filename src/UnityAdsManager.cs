/*
 * Wraps Unity Ads. Initialize registers a static instance and starts the Advertisement SDK with
 * the Android game id. Both show requests play their placement only when it is ready and send the
 * outcome to one shared handler, which reports the end of the ad to AD_Manager or asks GUIManager
 * for a warning window.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsManager : MonoBehaviour {
	[Header("Reperence Class")]
	public GUIManager 		m_cGUIManager 		= null;
	public AD_Manager 		m_cAD_Manager 		= null;

	[Header("instance")]
	public static UnityAdsManager instance		= null;

	/***************************************************
	 * Variable
	 ***************************************************/
	const string android_game_id 				= "YOUR_ANDROID_GAME_ID";
	const string ios_game_id		 			= "YOUR_IOS_GAME_ID";
	const string rewarded_video_id 				= "rewardedVideo";
	const string intential_id					= "video";

	/***************************************************
	 * Initialize Function
	 ***************************************************/
	public void Initialize()
	{
		// Only the first Initialize call sets instance; later callers keep the earlier one.
		if(UnityAdsManager.instance == null)
			UnityAdsManager.instance = this;

		Advertisement.Initialize(android_game_id);
	}

	/***************************************************
	 * Key Function
	 ***************************************************/
	public void Req_Show_Rewarded()
	{
		// When the placement isn't ready, the request is dropped with no callback.
		if (Advertisement.IsReady(rewarded_video_id)) 
		{
			var options = new ShowOptions{ resultCallback = HandleShowResult };
			Advertisement.Show(rewarded_video_id, options);
		}
	}

	public void Req_Show_Intential()
	{
		if (Advertisement.IsReady(intential_id)) 
		{
			var options = new ShowOptions{ resultCallback = HandleShowResult };
			Advertisement.Show(intential_id, options);
		}
	}

	/***************************************************
	 * Event Function
	 ***************************************************/
	void HandleShowResult(ShowResult result)
	{
		switch (result) 
		{
		case ShowResult.Finished:
			m_cAD_Manager.Evt_AD_END ();
			break;
		// A skipped ad sends the same end event as a finished one.
		case ShowResult.Skipped:
			m_cAD_Manager.Evt_AD_END ();
			break;
		case ShowResult.Failed:
			m_cGUIManager.Req_AdWarningWnd ();
			break;
		}
	}
}
