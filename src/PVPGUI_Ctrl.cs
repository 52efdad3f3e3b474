/*
 * Runs the PVP battle screen in one of two modes chosen by the bBoss flag. In boss mode the play
 * GUI and a rule box appear at once, and confirming the rule starts the AI. Otherwise a matching
 * window with a pulsing slider runs for three seconds; Invoke_Matching_TimeLimit then builds an
 * enemy scaled from the player's sword and starts a countdown. When the countdown passes zero, the
 * buttons and AI start and a 100-second limit ticks down. Req_Stage_Over or Req_Fight_Result show
 * the result window and set DataManager.m_bStopAttack, and Evt_Btn_StageClose_OK leaves for the
 * sword upgrade screen and saves. Every phase runs on Unity Invoke timers, and each step cancels
 * the timer it replaces.
 */
using UnityEngine;

public class PVPGUI_Ctrl : MonoBehaviour {

    // *** Instance ***
    [Header ("Instance")]
	public static PVPGUI_Ctrl instance;

	// *** Reference Class ***
	[Header ("Reperence Class")]
	public GUIManager m_cGUIManager;
	public PVP_Ctrl m_cPVP_Ctrl;
	public PVP_FindPlayerGUI_Ctrl m_cPVP_FindPlayerGUI_Ctrl;

	// *** Object ***
	[Header ("Object")]
	public GameObject m_objWnd_StageClear;
	public GameObject m_objWnd_StageClose;
	public GameObject m_objWnd_FindPlayer;
	public GameObject m_objPlayGUI;
	public GameObject m_objMsg_Rule;

	// *** GUI ***
	[Header ("GUI")]
	public UILabel		m_LbGoldCnt;
	public UILabel		m_LbAbrasiveCnt;
	public UILabel		m_lbCountDown;
	public UILabel		m_lbTimeLimit;
	public UISlider		m_sdMatching;
	public UITexture	m_texVS;
	public UITexture	m_texWin;
	public UITexture	m_texLose;

	// *** Play Btns ***
	[Header ("Play Btns")]
	public UIButton		m_btnClose;
	public UIButton		m_btnMove_F;
	public UIButton		m_btnMove_B;
	public UIButton		m_btnDefence;
	public UIButton		m_btnAttack;
	public UIButton		m_btnAttackHeavy;

	// *** Language object ***
	[Header ("Language Label")]
	public UILabel	m_LbMsgHelp;
	public UILabel	m_LbMsgQuit;
	public UILabel	m_LbBattleEnd;
	public UILabel	m_LbBtnOK;
	public UILabel	m_LbBtnNo;
	public UILabel	m_LbBtnDone;
	public UILabel	m_LbBtnClose;
	public UILabel	m_LbBtnQuit;
	public UILabel	m_LbPVPTitle;
	public UILabel	m_LbPlayer;
	public UILabel	m_LbEnemy;
	public UILabel	m_LbMatching;
	public UILabel	m_LbMatching_2;

	/// <summary>
	/// True only while the defence button is held; it is cleared on activation, deactivation and
	/// release, and read through DEFFENCE_PUSH.
	/// </summary>
	private bool	m_bDeffencePush;
	/// <summary>
	/// Countdown ticks left: starting at 3, the label shows 3, 2, 1 and "FIGHT!", and play begins
	/// on the fifth tick.
	/// </summary>
	private int		m_nCountDown;
	/// <summary>
	/// Seconds left in a matched fight; it is decremented before display, so the first value shown
	/// is 99.
	/// </summary>
	private int		m_nTimeLimit;
	/// <summary>
	/// Boss index stored by Req_Stage_Over, used when the result window is closed to set that
	/// boss's cool time.
	/// </summary>
	private int		m_nBossNum;
	private bool	m_bClear;
	/// <summary>
	/// Selects the mode; the back key, Req_Fight_End, Start_CountDown and Evt_Btn_StageClose_OK all
	/// branch on it.
	/// </summary>
	private bool	m_bBoss;
	/// <summary>
	/// Target alpha of the matching pulse; it flips between 1 and 0 each time the slider reaches
	/// it.
	/// </summary>
	private float	m_fAlpha;
	
	public bool	DEFFENCE_PUSH { get {return m_bDeffencePush;} }
	
	// ========================================
	public void Initialize() {
		
		if( instance == null )
		{
			instance = this;
		}
	
		m_bDeffencePush = false;
		m_bBoss = false;

		// Labels are filled once here; Init_Language is public, so it can be called again to
		// refresh them.
		Init_Language ();
		gameObject.SetActive(false);
	}
	
	// ========================================
	public void Init_Language() {
		
		// *** Help Message ***
		m_LbMsgHelp.text = Language_Data.Req_Get_Language_GUI ("ID_BOSS_HELP_2");
		
		//Close Message
		m_LbMsgQuit.text = Language_Data.Req_Get_Language_GUI ("ID_WND_BATTLE_QUIT");
		
		// --- Stage Over ---
		m_LbBattleEnd.text = Language_Data.Req_Get_Language_GUI ("ID_BATTLE_END");
		// The quit button reuses the battle-end text.
		m_LbBtnQuit.text = Language_Data.Req_Get_Language_GUI ("ID_BATTLE_END");
		
		m_LbBtnOK.text = Language_Data.Req_Get_Language_GUI ("ID_WND_BTN_OK");
		m_LbBtnNo.text = Language_Data.Req_Get_Language_GUI ("ID_WND_BTN_NO");
		m_LbBtnDone.text = Language_Data.Req_Get_Language_GUI ("ID_WND_BTN_DONE");
		m_LbBtnClose.text = Language_Data.Req_Get_Language_GUI ("ID_WND_BTN_QUIT");
		
		m_LbPVPTitle.text = Language_Data.Req_Get_Language_GUI ("ID_PVP_TITLE");
		m_LbPlayer.text = Language_Data.Req_Get_Language_GUI ("ID_PVP_PLAYER");
		m_LbEnemy.text = Language_Data.Req_Get_Language_GUI ("ID_PVP_ENEMY");

		m_LbMatching.text = Language_Data.Req_Get_Language_GUI ("ID_PVP_MACHING");
		m_LbMatching_2.text = Language_Data.Req_Get_Language_GUI ("ID_PVP_MACHING_SCRIPT");
	}

	// ========================================
	public void Req_Activate_Ctrl( bool bBoss ) {

		// Per-fight state is reset on every activation, since the same object is reused across
		// fights.
		m_nCountDown = 3;
		m_nTimeLimit = 100;
		m_bDeffencePush = false;
		
		m_nBossNum = 0;
		m_bClear = false;

		m_bBoss = bBoss;
		
		// Cancels every timer left from a previous fight, including a running time limit or
		// countdown.
		CancelInvoke();

		// Re-allows attacks; each fight end and the quit confirmation set this flag to true.
		DataManager.m_bStopAttack = false;

		PVPDataManager.Set_PVP_PlayerInfo ();

		// *** Reset GUI ***
		m_objWnd_StageClear.SetActive( false );
		m_objWnd_StageClose.SetActive( false );

		if( m_bBoss == true )
		{
			m_btnClose.isEnabled = true;
			m_btnClose.gameObject.SetActive(true);

			m_objPlayGUI.SetActive(true);
			m_lbTimeLimit.gameObject.SetActive(false);
			m_objWnd_FindPlayer.SetActive(false);
			
			m_lbCountDown.gameObject.SetActive(false);

			// Boss mode sets the enemy with a true flag and all-zero numbers instead of using
			// Set_AI_Level.
			PVPDataManager.Set_PVP_EnemyInfo(true, 0, 0, 0, 0, 0);
			m_cPVP_Ctrl.Req_Load_EnemySwordImage(30);

			// Play buttons stay disabled until Evt_Btn_Rule_OK.
			Activate_RuleMsgBox();
		}
		else
		{
			m_objMsg_Rule.SetActive(false);

			m_btnClose.gameObject.SetActive(false);

			m_objPlayGUI.SetActive(false);
			m_lbTimeLimit.gameObject.SetActive(true);
			
			// The matching panel shows the player's info, taken after Set_PVP_PlayerInfo has run
			// above.
			m_cPVP_FindPlayerGUI_Ctrl.Req_Activate_Ctrl();

			Start_Matching_Ani();
			// Matching always ends by this timer after three seconds. Evt_Matching_Finish cancels
			// it, so an earlier call skips the enemy generation done in Invoke_Matching_TimeLimit.
			Invoke("Invoke_Matching_TimeLimit", 3.0f);
		}

		gameObject.SetActive(true);
	}
	
	// ========================================
	public void Req_Deactivate_Ctrl( ) {
		
		m_bDeffencePush = false;

		// Cancels all timers, including the time limit, so nothing fires after the screen is
		// hidden.
		CancelInvoke();
		Deactivate_Ctrl();
	}
	
	// ========================================
	public void Req_Stage_Over( int GoldCnt, int AbrasiveCnt, int nBossIDX, bool bClear ) {
		
		// Kept for Evt_Btn_StageClose_OK, which sets the boss cool time only when bClear was true.
		m_nBossNum = nBossIDX;
		m_bClear = bClear;

		if( bClear == true )
		{
			m_texWin.gameObject.SetActive(true);
			m_texLose.gameObject.SetActive(false);
			AdbrixManager.Instance.Report_Clear_Boss( m_nBossNum );
		}
		else
		{
			m_texWin.gameObject.SetActive(false);
			m_texLose.gameObject.SetActive(true);
		}

		// Only displays the passed counts; unlike Req_Fight_Result, nothing is added to
		// DataManager here.
		m_LbGoldCnt.text = Language_Data.Req_Get_Language_GUI( "ID_GOT_GOLD" ) + ": " + GoldCnt.ToString();
		m_LbAbrasiveCnt.text = Language_Data.Req_Get_Language_GUI( "ID_GOT_ABRASIVE" ) +  ": " + AbrasiveCnt.ToString();
		
		// Stops attacks while the result window is up.
		DataManager.m_bStopAttack = true;
		m_objWnd_StageClear.SetActive(true);
		m_objPlayGUI.SetActive(false);
	}
	
	// ========================================
	public void Req_Fight_End () {
		
		// Only boss mode reacts: hiding the quit dialog and disabling the close button means the
		// back key's first branch can no longer open it.
		if( m_bBoss == true ) {
			m_objWnd_StageClose.SetActive(false);
			m_btnClose.isEnabled = false;
		}
	}
	
	// ========================================
	public void Req_Fight_Result( bool bWin ) {
		
		// Rewards are zero on a loss; a win also sets the PVP cool time to 300.
		// The time limit stops here, so it cannot end the fight again behind the result window.
		CancelInvoke("Invoke_TimeLimit");
		// The PVP record is updated before rewards are computed, for wins and losses alike.
		DataManager.Update_PVP_Data (bWin);

		// Both rewards stay zero on a loss, so the updates below add nothing.
		int nGold = 0, nAbrasive = 0;

		if( bWin == true ) {
			m_texWin.gameObject.SetActive(true);
			m_texLose.gameObject.SetActive(false);
			
			nGold = PVPDataManager.Get_PVP_Gold_Point ();
			nAbrasive = PVPDataManager.Get_PVP_Avrasive_Point ();

			DataManager.Cool_Time.nPVP = 300;
		}
		else {
			m_texWin.gameObject.SetActive(false);
			m_texLose.gameObject.SetActive(true);
		}

		DataManager.Update_GoldPoint (nGold);
		DataManager.Update_AbrasivePoint (nAbrasive);
		

		m_LbGoldCnt.text = Language_Data.Req_Get_Language_GUI( "ID_GOT_GOLD" ) + ": " + nGold.ToString();
		m_LbAbrasiveCnt.text = Language_Data.Req_Get_Language_GUI( "ID_GOT_ABRASIVE" ) + ": " + nAbrasive.ToString();
		
		DataManager.m_bStopAttack = true;
		m_objWnd_StageClear.SetActive(true);
		m_objWnd_StageClose.SetActive(false);
		m_objPlayGUI.SetActive(false);
		
		// Reported on every result, win or loss.
		AdbrixManager.Instance.Report_PVP_Num (); 
	}
	
	// ========================================
	public void Req_BackKey() {
		
		// The back key only acts in boss mode. With no window open and the close button enabled,
		// it opens the quit dialog; it dismisses an open quit dialog; with the result window open,
		// it leaves the screen.
		if( m_bBoss == true ) {
			if( m_objWnd_StageClose.active == false
			   && m_objWnd_StageClear.active == false
			   && m_btnClose.isEnabled == true )
			{
				Evt_Btn_Close();
			}
			else if( m_objWnd_StageClose.active == true ) {
				Evt_Btn_StageClose_No();
			}
			else if( m_objWnd_StageClear.active == true ) {
				Evt_Btn_StageClose_OK();
			}
		}
	}
	
	// ========================================
	public void Evt_Matching_Finish () {
		
		// Stops the three-second fallback so matching cannot finish twice.
		CancelInvoke("Invoke_Matching_TimeLimit");
		
		Stop_Matching_Ani();
		Start_CountDown();
	}

	// ========================================
	public void Evt_Btn_Forward( ) {
		
		m_cPVP_Ctrl.Req_PlayerAction( Enum.ACTION.ACT_MOVE_FORWARD );
		
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}
	
	// ========================================
	public void Evt_Btn_Backward( ) {
		
		m_cPVP_Ctrl.Req_PlayerAction( Enum.ACTION.ACT_MOVE_BACKWARD );
		
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}
	
	// ========================================
	public void Evt_Btn_Attack( ) {
		
		m_cPVP_Ctrl.Req_PlayerAction( Enum.ACTION.ACT_ATTACK );
		
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}
	
	// ========================================
	public void Evt_Btn_Critical( ) {
		
		m_cPVP_Ctrl.Req_PlayerAction( Enum.ACTION.ACT_HEAVY_ATTACK );
		
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}
	
	// ========================================
	public void Evt_Btn_Deffence( ) {
		
		// Held state for DEFFENCE_PUSH until Evt_Btn_DefenceRelease.
		m_bDeffencePush = true;
		
		m_cPVP_Ctrl.Req_PlayerAction( Enum.ACTION.ACT_DEFENSE );
		
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}
	
	// ========================================
	public void Evt_Btn_ForwardRelease( ) {
		
		// Releasing a move button sends ACTION.NONE, the same as releasing defence.
		m_cPVP_Ctrl.Req_PlayerAction( Enum.ACTION.NONE );

		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}
	// ========================================
	public void Evt_Btn_BackRelease( ) {
		
		m_cPVP_Ctrl.Req_PlayerAction( Enum.ACTION.NONE );

		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}

	// ========================================
	public void Evt_Btn_DefenceRelease( ) {
		
		m_bDeffencePush = false;

		m_cPVP_Ctrl.Req_PlayerAction( Enum.ACTION.NONE );

		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}
	
	// ========================================
	public void Evt_Btn_Rule_OK () {
		
		// This also enables the close button that Activate_RuleMsgBox disabled.
		Set_Enable_PlayButtons( true );
		
		m_objMsg_Rule.SetActive( false );
		
		m_cPVP_Ctrl.Req_Start_AI ();
		
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}

	// ========================================
	public void Evt_Btn_Close() {

		// Attacks pause while the quit confirmation is shown; Evt_Btn_StageClose_No resumes them.
		DataManager.m_bStopAttack = true;

		m_objWnd_StageClose.SetActive(true);
		m_objWnd_StageClear.SetActive(false);
		m_objWnd_FindPlayer.SetActive(false);

		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}

	// ========================================
	public void Evt_Btn_StageClose_No() {
		
		DataManager.m_bStopAttack = false;
		
		m_objWnd_StageClose.SetActive(false);
		
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}

	// ========================================
	public void Evt_Btn_StageClose_OK () {
		
		// In matched mode, leaving is ignored while the play GUI is shown, so it only works once a
		// result has hidden it; boss mode may leave at any time.
		if( m_bBoss == false && m_objPlayGUI.active == true )
			return;


		if( m_bBoss == true && m_bClear == true )
		{
			DataManager.Set_Boss_CoolTime( m_nBossNum );
		}

		m_cPVP_FindPlayerGUI_Ctrl.Req_Deactive_Ctrl();
		
		m_cGUIManager.Req_Activate_Sword_Upgrade();
		
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
		
		// Saves after switching to the upgrade screen, including any boss cool time set above.
		SaveManager.SaveData_All();
	}
	
	// ========================================
	private void Deactivate_Ctrl( ) {
		
		gameObject.SetActive( false );
	}

	// ========================================
	private void Start_Matching_Ani () {

		// The pulse starts fully transparent and fades in toward 1.
		m_fAlpha = 1.0f;
		m_sdMatching.alpha = 0.0f;

		CancelInvoke("Invoke_MatchingAni");
		// Ticks about 60 times a second; at 0.03 alpha per tick, one fade takes 34 ticks, about
		// 0.56 seconds.
		InvokeRepeating("Invoke_MatchingAni", 0.0f, 0.0165f );
	
		m_sdMatching.gameObject.SetActive( true );
		m_texVS.gameObject.SetActive( true );
		m_lbCountDown.gameObject.SetActive( false );
	}

	// ========================================
	private void Stop_Matching_Ani () {
		
		CancelInvoke("Invoke_MatchingAni");
		
		m_sdMatching.gameObject.SetActive( false );
		m_texVS.gameObject.SetActive( false );
	}

	// ========================================
	private void Start_CountDown () {

		// Boss mode has no countdown; it starts through the rule box instead.
		if( m_bBoss == true )
			return;

		m_lbCountDown.text = m_nCountDown.ToString();

		CancelInvoke("Invoke_CountDown");
		InvokeRepeating("Invoke_CountDown", 0.0f, 1.0f);

		m_objPlayGUI.SetActive(true);
		// The play GUI is visible during the countdown, but its buttons are disabled until the
		// countdown ends.
		Set_Enable_PlayButtons( false );
		
		m_lbCountDown.gameObject.SetActive(true);
	}
	
	// ========================================
	private void TmeLimit_Over() {

		// A tie counts as a loss: 50 HP against 50 HP calls Req_Fight_Result(false).
		if( PVPDataManager.m_nPlayerHP > PVPDataManager.m_nEnemyHP )
		{
			Req_Fight_Result( true );
		}
		else
		{
			Req_Fight_Result( false );
		}
	}

	// ========================================
	private void Set_Enable_PlayButtons (bool bEnable) {
		
		// The close button is switched together with the play buttons.
		m_btnClose.isEnabled = bEnable;
		m_btnMove_F.isEnabled = bEnable;
		m_btnMove_B.isEnabled = bEnable;
		m_btnDefence.isEnabled = bEnable;
		m_btnAttack.isEnabled = bEnable;
		m_btnAttackHeavy.isEnabled = bEnable;
	}

	// ========================================
	private void Activate_RuleMsgBox () {
		
		Set_Enable_PlayButtons( false );
		
		m_objMsg_Rule.SetActive( true );
		
		Sound_Manager.instance.Req_Stop_Music();
	}

	// ========================================
	private void Set_AI_Level() {
		
		// -5 ~ +5
		int nLv_Min = DataManager.Sword_Value.nLevel - 5;
		int nLv_Max = DataManager.Sword_Value.nLevel + 5;
		
		// The enemy level is the player's sword level plus or minus 5, floored at 15 and capped at
		// the sword level table's count. For example, level 20 with a 100-entry table gives 15 to
		// 25.
		if( nLv_Min < 15 ) {
			
			nLv_Min = 15;
			
		}
		if(nLv_Max > Table_Data.m_lstSWORD_LEVEL.Count ) {
			
			nLv_Max = Table_Data.m_lstSWORD_LEVEL.Count;

		}

		// The integer Random.RandomRange excludes its upper bound, hence the + 1 to include
		// nLv_Max.
		int nLv = Random.RandomRange( nLv_Min, nLv_Max + 1 );
		
		// Damage per sword level for the player, applied to the enemy's level. For example, 400
		// damage at level 20 gives 20; an enemy at level 22 gets 440 damage, 44 HP-bar damage, 88
		// critical damage and 22 critical effect, each truncated to an int.
		float fRatio = (float)DataManager.Get_Attack_Damage(false) / (float)DataManager.Sword_Value.nLevel;
		
		int nDamage = (int)(nLv * fRatio);
		int nHpBarDmg = (int)(nDamage * 0.1f);
		int nCriticalDmg = (int)(nDamage * 0.2f);
		int nCriticalEffect = (int)(nDamage * 0.05f);
		
		PVPDataManager.Set_PVP_EnemyInfo (false, nLv, nDamage, nHpBarDmg, nCriticalDmg, nCriticalEffect);

		m_cPVP_Ctrl.Req_Load_EnemySwordImage( nLv );
	}

	// ========================================
	private void Invoke_MatchingAni () {
		
		// A triangle wave: alpha rises by 0.03 until it reaches 1, snaps to 1 and targets 0, then
		// falls until below 0, snaps to 0 and targets 1.
		if( m_sdMatching.alpha < m_fAlpha ) {
			
			m_sdMatching.alpha += 0.03f;
			
			if( m_sdMatching.alpha >= m_fAlpha ) {
				
				m_fAlpha = 0.0f;
				m_sdMatching.alpha = 1.0f;
			}
		}
		else {
			
			m_sdMatching.alpha -= 0.03f;
			
			if( m_sdMatching.alpha < m_fAlpha ) {
				
				m_fAlpha = 1.0f;
				m_sdMatching.alpha = 0.0f;
			}
		}
	}

	// ========================================
	private void Invoke_CountDown () {
		
		// Starting from 3, the one-second ticks show 3, 2, 1 and "FIGHT!"; the tick at -1 starts
		// play, so play begins about four seconds after the countdown starts.
		if( m_nCountDown > 0 ) {
			
			m_lbCountDown.text = m_nCountDown.ToString();
		}
		else if ( m_nCountDown == 0 )  {
			
			m_lbCountDown.text = "FIGHT!";
			
			m_objWnd_FindPlayer.SetActive(false);
			
			Sound_Manager.instance.Req_Stop_Music();
		}
		else if ( m_nCountDown < 0 ) {
			
			m_lbCountDown.gameObject.SetActive(false);
			
			Set_Enable_PlayButtons( true );
			
			m_cPVP_FindPlayerGUI_Ctrl.Req_Deactive_Ctrl();
			
			m_cPVP_Ctrl.Req_Start_AI();
			
			// Returns before the decrement, since the countdown timer is already cancelled.
			CancelInvoke("Invoke_CountDown");
			
			// The first tick runs at once and shows 99, so the limit reaches 0 about 99 seconds
			// after play starts.
			InvokeRepeating("Invoke_TimeLimit", 0.0f, 1.0f);
			
			return;
		}
		
		m_nCountDown--;
	}

	// ========================================
	private void Invoke_TimeLimit () {
		
		m_nTimeLimit--;
		
		m_lbTimeLimit.text = m_nTimeLimit.ToString();
		
		// Cancelled before TmeLimit_Over, and Req_Fight_Result cancels it again, so the result is
		// decided once.
		if( m_nTimeLimit <= 0 ) {
			
			CancelInvoke("Invoke_TimeLimit");
			
			TmeLimit_Over();
		}
	}

	// ========================================
	private void Invoke_Matching_TimeLimit () {
		
		// Ends matching and starts the countdown before the enemy is generated, so the enemy stats
		// are set during the countdown's first tick.
		Evt_Matching_Finish();
		
		Set_AI_Level();
		
		string strName = Language_Data.Req_Get_Language_GUI ("ID_PVP_PLAYER_NAME") + ": " + Language_Data.Req_Get_Language_Name (1, ref Language_Data.m_lstLanguageBoss);
		string strLv = Language_Data.Req_Get_Language_GUI ("ID_PVP_SWORD_LEVEL") + ": " + PVPDataManager.m_nEnemy_Lv.ToString();
		string strDmg = Language_Data.Req_Get_Language_GUI ("ID_VIEW_ATTACK") + ": " + PVPDataManager.m_nEnemyDamage.ToString();
		string strHP = Language_Data.Req_Get_Language_GUI ("ID_PVP_HP") + ": " + PVPDataManager.m_nEnemyHP_MAX.ToString();
		
		m_cPVP_FindPlayerGUI_Ctrl.Evt_Matching_OK();
		m_cPVP_FindPlayerGUI_Ctrl.lb_Enermy_Inform.text = strName + "\n" + strLv + "\n" + strDmg + "\n" + strHP;
	
		
		// Refreshes shared GUI after the enemy info is set.
		DataManager.Update_GUI();
	}
}
