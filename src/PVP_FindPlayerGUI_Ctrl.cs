/*
 * Shows the PVP matching panel: the player's own info, plus an enemy info label that stays hidden
 * until matching succeeds. PVPGUI_Ctrl drives it, calling Evt_Matching_OK and writing the enemy
 * text into lb_Enermy_Inform. The login and logout buttons forward to GooglePlayManager; the two
 * room buttons only play the button sound.
 */
using UnityEngine;

public class PVP_FindPlayerGUI_Ctrl : MonoBehaviour {

	// *** GUI ***
	[Header ("GUI")]
	public GameObject	m_objMatchGUI;

	public UILabel		lb_Player_Inform;
	public UILabel		lb_Enermy_Inform;

	// ========================================
	public void Req_Activate_Ctrl() {

		// The match GUI is reactivated here because Req_Deactive_MatchGUI can hide it on its own.
		m_objMatchGUI.SetActive( true );

		gameObject.SetActive( true );

		// Player info is rebuilt from current DataManager and PVPDataManager values on every open;
		// the enemy label is hidden right after.
		Evt_Update_PlayerInformation();
		Evt_Matching_Start();
	}
	
	// ========================================
	public void Req_Deactive_Ctrl() {

		// Hiding the enemy label here means the next open starts without stale enemy info.
		Evt_Matching_Stop();

		gameObject.SetActive( false );
	}

	// ========================================
	public void Req_Deactive_MatchGUI() {
		
		m_objMatchGUI.SetActive( false );
	}

	// ========================================
	public void Evt_Btn_ClickLogin() {
		
		GooglePlayManager.instance.LoginGPGS();

		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}
	
	// ========================================
	public void Evt_Btn_ClickLogOut() {
		
		GooglePlayManager.instance.LogOutGPGS();

		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}
	
	// ========================================
	public void Evt_Btn_ClcikCreateRoom() {
		
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}
	
	// ========================================
	public void Evt_Btn_ClcikShowRoom() {
		
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}
		
	// ========================================
	public void Evt_Btn_GetPlayer() {
		
		// Placeholder text; within this class only the next Req_Activate_Ctrl replaces it.
		lb_Player_Inform.text = "LOADING..";
		
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}
	
	// ========================================
	public void Evt_Btn_Close() {
		
		// Hides the whole panel, unlike Req_Deactive_Ctrl this leaves the enemy label as it was.
		gameObject.SetActive(false);
		
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}

	// ========================================
	public void Evt_Matching_Start() {

		lb_Enermy_Inform.gameObject.SetActive( false );
	}

	// ========================================
	public void Evt_Matching_OK() {
		
		lb_Enermy_Inform.gameObject.SetActive( true );
	}

	// ========================================
	public void Evt_Matching_Stop() {
		
		lb_Enermy_Inform.gameObject.SetActive( false );
	}

	// ========================================
	private void Evt_Update_PlayerInformation() {
		
		string strName = Language_Data.Req_Get_Language_GUI ("ID_PVP_PLAYER_NAME") + ": " + GooglePlayManager.instance.GetUserName();
		string strLv = Language_Data.Req_Get_Language_GUI ("ID_PVP_SWORD_LEVEL") + ": " + DataManager.Sword_Value.nLevel;
		string strDmg = Language_Data.Req_Get_Language_GUI ("ID_VIEW_ATTACK") + ": " + PVPDataManager.m_nPlayerDamage;
		// The HP shown is the player's current HP from PVPDataManager, not a maximum.
		string strHP = Language_Data.Req_Get_Language_GUI ("ID_PVP_HP") + ": " + PVPDataManager.m_nPlayerHP;;
		
		lb_Player_Inform.text = strName + "\n" + strLv + "\n" + strDmg + "\n" + strHP;
	}
}
