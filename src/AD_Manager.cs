using UnityEngine;

/// <summary>
/// Drives the banner and interstitial (AdMob) and the video ads (Unity Ads). A rewarded video
/// remembers its reward until UnityAdsManager reports the end through Evt_AD_END. The banner and
/// full-screen ads stay off once ad skip is owned.
/// </summary>
public class AD_Manager : MonoBehaviour {

	[Header("Reperence Class")]
	public UnityAdsManager 	m_cUnityAdsManager;
	public AdmobManager 	m_cAdmobManager;

	[Header("Instance")]
	public static AD_Manager instance;

	enum AD_REWARD {
		NONE,
		DOUBLE_GOLD,
		DOUBLE_EXP,
		GET_ABRASIVE
	}

	private AD_REWARD m_nReward;

	public void Initialize()
	{
		if(instance == null)
			instance = this;

		m_nReward = AD_REWARD.NONE;

		m_cUnityAdsManager.Initialize();
		m_cAdmobManager.InitAdmob();
	}

	public void Req_Activate_Banner()
	{
		if(DataManager.Shop_Data.bAD_SKIP)
			return;

		m_cAdmobManager.Req_Show_Banner();
	}

	public void Req_Deactivate_Banner()
	{
		m_cAdmobManager.Req_Hide_Banner();
	}

	public void Req_FullScreen_AD_By_MainBtns()
	{
		if(DataManager.Shop_Data.bAD_SKIP)
			return;

		m_cAdmobManager.Req_Show_Interstitial();
	}

	public void Req_5Second_AD()
	{
		if(DataManager.Shop_Data.bAD_SKIP)
			return;

		// This video ends through Evt_AD_END as well, so it must not pay a reward left over from a
		// rewarded request that never showed.
		m_nReward = AD_REWARD.NONE;
		m_cUnityAdsManager.Req_Show_Intential();
	}

	public void Req_Double_Gold_AD()
	{
		m_nReward = AD_REWARD.DOUBLE_GOLD;
		m_cUnityAdsManager.Req_Show_Rewarded();
	}

	public void Req_Double_EXP_AD()
	{
		m_nReward = AD_REWARD.DOUBLE_EXP;
		m_cUnityAdsManager.Req_Show_Rewarded();
	}

	public void Req_Get_Abrasive_AD()
	{
		m_nReward = AD_REWARD.GET_ABRASIVE;
		m_cUnityAdsManager.Req_Show_Rewarded();
	}

	// The same grants as the ad skip branches of the callers.
	public void Evt_AD_END()
	{
		switch(m_nReward)
		{
		case AD_REWARD.DOUBLE_GOLD:
			DataManager.Set_Double_Gold_Buff();
			break;
		case AD_REWARD.DOUBLE_EXP:
			DataManager.Set_Double_Exp_Buff();
			break;
		case AD_REWARD.GET_ABRASIVE:
			DataManager.Set_Abrasive_Get();
			break;
		}

		m_nReward = AD_REWARD.NONE;
	}
}
