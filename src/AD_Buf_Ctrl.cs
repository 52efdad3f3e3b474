/*
 * Shows the gold and exp buff icons, each with an mm:ss countdown taken from
 * DataManager.Cool_Time. An icon is visible only while its remaining seconds are positive and the
 * game is in the matching state: HUNT for gold, SWORD_UPGRADE for exp. Initialize fills both
 * timers and the language label before it shows the object, and Update_GUI refreshes both icons.
 */
using UnityEngine;

public class AD_Buf_Ctrl : MonoBehaviour {
	#region Public Variables
	[Header("GUI Object")]
	public GameObject m_objGoldBuf;
	public GameObject m_objExpBuf;

	public UILabel m_lbGoldBuf_Time;
	public UILabel m_lbExpBuf_Time;

	[Header("Language Label")]
	public UILabel m_lbDouble_Gold;
	#endregion

	public void Initialize()
	{
		Update_GUI ();
		Init_Language ();
		gameObject.SetActive (true);
	}

	public void Init_Language()
	{
		m_lbDouble_Gold.text = Language_Data.Req_Get_Language_GUI ("ID_GOLD_BUFF_ICON");
	}
	
	public void Update_GUI()
	{
		Update_Double_Gold ();
		Update_Double_Exp ();
	}

	void Update_Double_Gold()
	{
		// The outer check on current visibility means SetActive runs only when the state changes.
		// The icon hides once the timer reaches zero or the game leaves HUNT.
		if(m_objGoldBuf.active)
		if(DataManager.Cool_Time.nGold_Buff_Sec <= 0 || DataManager.m_nGameState != DataManager.GAME_STATE.HUNT)
		{
			if(m_objGoldBuf.active)
			m_objGoldBuf.SetActive (false);
		}

		if(!m_objGoldBuf.active)
		if(DataManager.Cool_Time.nGold_Buff_Sec > 0 && DataManager.m_nGameState == DataManager.GAME_STATE.HUNT)
		{
			if(!m_objGoldBuf.active)
			m_objGoldBuf.SetActive (true);
		}

		// The label is rewritten on every call, even while the icon is hidden. For example, 125
		// seconds gives 2 and 5, shown as 02:05.
		string nMin = (DataManager.Cool_Time.nGold_Buff_Sec / 60).ToString("00");
		string nSec = (DataManager.Cool_Time.nGold_Buff_Sec % 60).ToString("00");

		m_lbGoldBuf_Time.text = nMin + ":" + nSec;
	}

	void Update_Double_Exp()
	{
		if(m_objExpBuf.active)
		if(DataManager.Cool_Time.nExp_Buff_Sec <= 0 || DataManager.m_nGameState != DataManager.GAME_STATE.SWORD_UPGRADE)
		{
			m_objExpBuf.SetActive (false);
		}

		if(!m_objExpBuf.active)
		if(DataManager.Cool_Time.nExp_Buff_Sec > 0 && DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
		{
			m_objExpBuf.SetActive (true);
		}

		string nMin = (DataManager.Cool_Time.nExp_Buff_Sec / 60).ToString("00");
		string nSec = (DataManager.Cool_Time.nExp_Buff_Sec % 60).ToString("00");

		m_lbExpBuf_Time.text = nMin + ":" + nSec;
	}
}
