/*
 * Shows a fixed series of help windows, moving to the next one on each press of the close button.
 * The position is stored in AddOnDataManager.TUTORIAL_WND.nWnd_IDX. Each window appears only while
 * the game is in its matching state, so the series waits until Req_Activate_Wnd is called in that
 * state. The first activation pays a welcome reward, marks the main tutorial done and delays the
 * first window by one second.
 */
using UnityEngine;

public class TutorialWnd_Ctrl : MonoBehaviour
{
#region REFERENCE CLASS
	[Header ("Reperence Class")]
	public GemGUI_Ctrl			m_cGemGUI_Ctrl;
	public MainGUI_Ctrl		m_cMainGUI_Ctrl;
#endregion

#region LABELS
	[Header ("LABELS")]
	public		UILabel[]		m_arrLbClose;
#endregion
	
#region HELP WND
	[Header ("HELP WND")]
	public GameObject[]		m_arrHelpWnds;
#endregion
	
#region INITIALIZE
	public void Initialize			()
	{
		foreach (GameObject _obj in m_arrHelpWnds)
			_obj.SetActive	(false);
		
		Init_Language	();
		
		gameObject.SetActive	(false);
	}
	
	public void	Init_Language		()
	{
		foreach (UILabel _lb in m_arrLbClose)
			_lb.text = Language_Data.Req_Get_Language_GUI ("ID_WND_BTN_DONE");
	}
#endregion

#region REQUEST EVENTS
	/// <summary>
	/// Once every window has been seen, nothing is shown. The first call opens the window by
	/// Invoke, whose string must match the method name Activate_Help_wnd.
	/// </summary>
	public void	Req_Activate_Ctrl	()
	{
		if (Check_Acivate_Wnd_End () == true)
			return;
		
		if (AddOnDataManager.TUTORIAL_WND.bFirstReward == false)
		{
			Give_First_Reward	();

			Invoke	("Activate_Help_wnd", 1.0f);
		}
		else
			Activate_Help_wnd	();
		
		gameObject.SetActive	(true);
	}
	
	/// <summary>
	/// Shows the current window only after the first reward has been given.
	/// </summary>
	public void	Req_Activate_Wnd	()
	{
		if (Check_Acivate_Wnd_End () == true)
			return;
		
		if (AddOnDataManager.TUTORIAL_WND.bFirstReward == true)
			Activate_Help_wnd	();
	}
#endregion

#region EVENTS
	/// <summary>
	/// Hides the current window, advances the index and tries the next one.
	/// </summary>
	public void	Evt_Btn_Close	()
	{
		m_arrHelpWnds[AddOnDataManager.TUTORIAL_WND.nWnd_IDX].SetActive	(false);

		++AddOnDataManager.TUTORIAL_WND.nWnd_IDX;

		Req_Activate_Wnd	();
	}
#endregion

#region FUNCTIONS
	void	Give_First_Reward		()
	{
		DataManager.Update_GoldPoint			(DataManager.REWARD_GOLD_FIRST);
		DataManager.Update_AbrasivePoint		(DataManager.REWARD_ABRASIVE_FIRST);
		
		EffectManager.instance.Req_Create_Effect_POS		(EffectManager.EFFECT.GOLD_EXPLO,	new Vector3 (0.0f, 0.0f, 0.0f));
		EffectManager.instance.Req_Create_Effect_POS		(EffectManager.EFFECT.ABRA_EXPLO,	new Vector3 (0.0f, 0.0f, 0.0f));
		
		EffectManager.instance.Req_Create_GUI_Effect_POS_Label	(EffectManager.GUI_EFFECT.ATTACK_ALL_START, new Vector3 (0.0f, 0.0f, 0.0f), 
									"WELCOME!", false);

		AddOnDataManager.TUTORIAL_WND.bFirstReward = true;

		DataManager.Tutorial.bTutorialDone = true;
		
		m_cMainGUI_Ctrl.Req_Activate_BtnNoty_Effect 	();
		m_cGemGUI_Ctrl.Req_Activate_BtnNoty_Effect 	();
	}
	
	void	Activate_Help_wnd		()
	{
		// HIDE ALL WND
		foreach (GameObject _obj in m_arrHelpWnds)
			_obj.SetActive(false);
		
		// Index to state: 0 on SWORD_UPGRADE, 1 and 2 on GEM_UPGRADE, 3 on HUNT. Any other pairing
		// leaves all windows hidden.
		switch (DataManager.m_nGameState)
		{
		case DataManager.GAME_STATE.SWORD_UPGRADE:
			if (AddOnDataManager.TUTORIAL_WND.nWnd_IDX == 0)
				m_arrHelpWnds[AddOnDataManager.TUTORIAL_WND.nWnd_IDX].SetActive (true);
			break;
		case DataManager.GAME_STATE.GEM_UPGRADE:
			if (AddOnDataManager.TUTORIAL_WND.nWnd_IDX == 1 || AddOnDataManager.TUTORIAL_WND.nWnd_IDX == 2)
				m_arrHelpWnds[AddOnDataManager.TUTORIAL_WND.nWnd_IDX].SetActive (true);
			break;
		case DataManager.GAME_STATE.HUNT:
			if (AddOnDataManager.TUTORIAL_WND.nWnd_IDX == 3)
				m_arrHelpWnds[AddOnDataManager.TUTORIAL_WND.nWnd_IDX].SetActive (true);
			break;
		}
	}
	
	/// <summary>
	/// True when nWnd_IDX has run past the array, e.g. index 4 with four windows.
	/// </summary>
	bool	Check_Acivate_Wnd_End	()
	{
		if (AddOnDataManager.TUTORIAL_WND.nWnd_IDX >= m_arrHelpWnds.Length)
			return (true);
		
		return (false);
	}
#endregion
}
