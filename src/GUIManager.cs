/*
 * Central switchboard for the game's screens: it initializes every GUI controller, swaps which
 * controller is active when the player moves between sword upgrade, gem upgrade, sword view, hunt,
 * boss and PvP modes, and routes the Escape key to the screen that should handle it. Each mode
 * switch follows one order: close the controller of the mode being left (chosen from
 * DataManager.m_nGameState), activate the new controllers, tell GameManager, refresh all GUI
 * through DataManager.Update_GUI, then start music and the tutorial window. The static instance is
 * set only by Initialize, so it stays null until that call.
 */
using System;
using UnityEngine;

public class GUIManager : MonoBehaviour {
    /// <summary>
    /// Holds the first GUIManager whose Initialize ran; a later Initialize on another object leaves
    /// it unchanged.
    /// </summary>
    [HeaderAttribute( "Instance" )]
    public static GUIManager instance;

    [HeaderAttribute( "Reperence Class" )]
    public GameManager m_cGameManager;
    public Character_Object m_cCharacter_Object;
    public TutorialWnd_Ctrl m_cTutorialWnd_Ctrl;
    public MainGUI_Ctrl m_cMainGUI_Ctrl;
    public SwordViewGUI_Ctrl m_cSwordViewGUI_Ctrl;
    public SwordGUI_Ctrl m_cSwordGUI_Ctrl;
    public GemGUI_Ctrl m_cGemGUI_Ctrl;
    public PVPGUI_Ctrl m_cPvPGUI_Ctrl;
    public HuntGUI_Ctrl m_cHuntGUI_Ctrl;
    public BossGUI_Ctrl m_cBossGUI_Ctrl;
    public GUI_Update_Ctrl m_cGUI_Update_Ctrl;
    public AD_Buf_Ctrl m_cAD_Buf_Ctrl;
    public AD_Manager m_cAD_Manager;
    public ObjectViewGUI_Ctrl m_cObjectViewGUI_Ctrl;
    public SaleWnd_Ctrl m_cSaleWnd_Ctrl;
    public NoticeWnd_Ctrl m_cNoticeWnd_Ctrl;
    public TitleGUI_Ctrl m_cTitleGUI_Ctrl;
    public StoryGUI_Ctrl m_cStoryGUI_Ctrl;
    public Sound_Manager m_cSound_Manager;

    [HeaderAttribute( "GUI Object" )]
    public UIButton m_btnUpgrade;
    /// <summary>
    /// Sword and jewel backgrounds and labels of that button; after each upgrade-mode switch
    /// exactly one pair is active, showing the mode the button leads to, not the current one.
    /// </summary>
    public UITexture m_texBtnBack_Sword;
    public UITexture m_texBtnBack_Jewel;
    public GameObject m_objBtnLb_Sword;
    public GameObject m_objBtnLb_Jewel;

    /// <summary>
    /// Backing texture behind the ad banner, shown and hidden only through Activate_Banner.
    /// </summary>
    public UITexture m_texBanner_Back;

    /// <summary>
    /// Hidden by Initialize, shown by Req_AdWarningWnd and hidden again by Evt_Btn_AdWarningWnd_OK.
    /// </summary>
    public GameObject m_objADWarningWnd;

    public GameObject m_objTEST_GUI;

    [HeaderAttribute( "Language Label" )]
    public UILabel m_lbAD_Warn;
    public UILabel m_LbBtnDone;

    /// <summary>
    /// Must be called once before the GUI is used: it hides the test GUI, initializes the
    /// controllers, fills this class's own labels and hides the ad warning window. It publishes
    /// this object as instance only at the end, so the first caller's instance stays null until
    /// every controller has been initialized.
    /// </summary>
    public void Initialize() {
        // Set TestGUI
        m_objTEST_GUI.SetActive( false );

        // Initialize Controllers
        m_cCharacter_Object.Initialize( );
        m_cTutorialWnd_Ctrl.Initialize( );
        m_cMainGUI_Ctrl.Initialize( );
        m_cSwordViewGUI_Ctrl.Initialize( );
        m_cSwordGUI_Ctrl.Initialize( );
        m_cGemGUI_Ctrl.Initialize( );
        m_cPvPGUI_Ctrl.Initialize( );
        m_cHuntGUI_Ctrl.Initialize( );
        m_cBossGUI_Ctrl.Initialize( );

        m_cGUI_Update_Ctrl.Initialize( );
        m_cAD_Buf_Ctrl.Initialize( );
        m_cObjectViewGUI_Ctrl.Initialize( );

        m_cSaleWnd_Ctrl.Initialize( );
        m_cNoticeWnd_Ctrl.Initialize( );
        m_cTitleGUI_Ctrl.Initialize( );
        m_cStoryGUI_Ctrl.Initialize( );

        // Update Language
        Init_Language( );

        // Set Base objects
        m_objADWarningWnd.SetActive( false );

        // Initialize Instance
        if ( instance == null )
            instance = this;
    }

    /// <summary>
    /// Reads both strings from Language_Data by key; runs from Initialize and again from
    /// Req_Reset_Language after a language change.
    /// </summary>
    public void Init_Language() {
        m_lbAD_Warn.text = Language_Data.Req_Get_Language_GUI( "ID_WND_AD_WARN" );
        m_LbBtnDone.text = Language_Data.Req_Get_Language_GUI( "ID_WND_BTN_DONE" );
    }

    /// <summary>
    /// Unity can call OnGUI several times per frame, once per GUI event, so these polling refreshes
    /// may run more than once each frame while the component is enabled.
    /// </summary>
    void OnGUI() {
        m_cMainGUI_Ctrl.Req_Update_Buff_Objects( );
        m_cMainGUI_Ctrl.Req_Update_PVP_Time( );
        m_cMainGUI_Ctrl.Req_Change_ShopTexture( );
        m_cMainGUI_Ctrl.Req_Update_RewardActivate( );
        m_cGemGUI_Ctrl.Req_Recharge_Gem( );
        m_cAD_Buf_Ctrl.Update_GUI( );
    }

    // Update is called once per frame
    void Update() {
        // The back key tries the most specific layer first and stops at the first that applies: an
        // active object view, then an open page, then the current game state.
        if ( Input.GetKeyDown( KeyCode.Escape ) ) {
            if ( m_cObjectViewGUI_Ctrl.gameObject.active == true ) {
                m_cObjectViewGUI_Ctrl.Req_BackKey( );
                return;
            }

            // Reached only when the object view is inactive; the call still goes out before the
            // page and state checks.
            m_cObjectViewGUI_Ctrl.Req_BackKey( );

            if ( DataManager.m_nPageGUI != Enum.PAGE_GUI.NONE ) {
                m_cMainGUI_Ctrl.Evt_Btn_PageClose( );
                return;
            }

            switch ( DataManager.m_nGameState ) {
                case DataManager.GAME_STATE.TITLE:
                    // Data is saved before Application.Quit, so progress is written when leaving
                    // from the title screen.
                    SaveManager.SaveData_All( );
                    Application.Quit( );
                    break;
                case DataManager.GAME_STATE.SWORD_UPGRADE:
                    m_cMainGUI_Ctrl.Req_BackKey( );
                    m_cSwordGUI_Ctrl.Req_BackKey( );
                    break;
                case DataManager.GAME_STATE.GEM_UPGRADE:
                    // True means the gem screen consumed the key itself; only false falls through
                    // to the main controller.
                    if ( m_cGemGUI_Ctrl.Req_BackKey( ) == true ) {
                        return;
                    }
                    m_cMainGUI_Ctrl.Req_BackKey( );
                    break;
                case DataManager.GAME_STATE.SWORD_VIEW:
                    m_cSwordViewGUI_Ctrl.Evt_Btn_Main( );
                    break;
                case DataManager.GAME_STATE.HUNT:
                    m_cHuntGUI_Ctrl.Req_BackKey( );
                    break;
                case DataManager.GAME_STATE.PVP:
                    m_cPvPGUI_Ctrl.Evt_Btn_StageClose_OK( );
                    break;
                case DataManager.GAME_STATE.BOSS_2:
                    // BOSS_2 is shown with the PvP controller (see Activate_Boss), so its back key
                    // goes there and not to the boss controller.
                    m_cPvPGUI_Ctrl.Req_BackKey( );
                    break;
                case DataManager.GAME_STATE.BOSS_1:
                case DataManager.GAME_STATE.BOSS_3:
                case DataManager.GAME_STATE.BOSS_4:
                case DataManager.GAME_STATE.BOSS_5:
                    m_cBossGUI_Ctrl.Req_BackKey( );
                    break;
            }
        }
    }

    #region OutSide Function
    /// <summary>
    /// Entering the title hides the banner and starts the title music.
    /// </summary>
    public void Req_Activate_Title() {
        m_cTitleGUI_Ctrl.Req_Activate_Ctrl( );
        Activate_Banner( false );
        m_cSound_Manager.Req_Play_Music( Enum.MUSIC.TITLE );
    }

    /// <summary>
    /// Of the Req_Activate_ entry points here, only this one shows the banner; hunt, boss and PvP
    /// leave it as it is.
    /// </summary>
    public void Req_Activate_Sword_Upgrade() {
        Activate_Sword_Upgrade( );
        Activate_Banner( true );
    }

    public void Req_Activate_Hunt( int StageNum ) {
        Activate_Hunt( StageNum );
    }

    public void Req_Activate_Boss( int StageNum ) {
        Activate_Boss( StageNum );
    }

    public void Req_Activate_PVP() {
        Activate_PVP( );
    }


    public void Req_Deactivate_Banner() {
        Activate_Banner( false );
    }

    public void Req_Activate_Tutorial() {
        m_cTutorialWnd_Ctrl.Req_Activate_Ctrl( );
    }


    public void Req_Activate_Story() {
        m_cStoryGUI_Ctrl.Req_Activate_Ctrl( );
    }

    public void Req_Shop_ClosePage() {
        m_cMainGUI_Ctrl.Evt_Btn_PageClose( );
    }

    /// <summary>
    /// Any open page is closed first, then the warning window is shown on its own.
    /// </summary>
    public void Req_AdWarningWnd() {
        if ( DataManager.m_nPageGUI != Enum.PAGE_GUI.NONE ) {
            m_cMainGUI_Ctrl.Evt_Btn_PageClose( );
        }

        m_objADWarningWnd.SetActive( true );
    }

    /// <summary>
    /// Refreshes text after a language change: this class's labels first, then each controller's
    /// Init_Language; MainGUI_Ctrl also gets Reset_Language.
    /// </summary>
    public void Req_Reset_Language() {
        Init_Language( );
        m_cMainGUI_Ctrl.Init_Language( );
        m_cMainGUI_Ctrl.Reset_Language( );
        m_cSwordGUI_Ctrl.Init_Language( );
        m_cGemGUI_Ctrl.Init_Language( );
        m_cPvPGUI_Ctrl.Init_Language( );
        m_cHuntGUI_Ctrl.Init_Language( );
        m_cBossGUI_Ctrl.Init_Language( );
        m_cAD_Buf_Ctrl.Init_Language( );
        m_cSaleWnd_Ctrl.Init_Language( );
        m_cNoticeWnd_Ctrl.Init_Language( );
        m_cTitleGUI_Ctrl.Init_Language( );
        m_cTutorialWnd_Ctrl.Init_Language( );
    }

    #endregion OutSide Function
    #region Event Callback

    /// <summary>
    /// Toggles between the two upgrade modes: SWORD_UPGRADE goes to gem, GEM_UPGRADE goes to sword.
    /// In any other state no mode changes, but an open page is still closed, the button sound still
    /// plays and the full-screen ad request still goes out.
    /// </summary>
    public void Evt_Btn_Upgrade() {
        switch ( DataManager.m_nGameState ) {
            case DataManager.GAME_STATE.SWORD_UPGRADE:
                Activate_Gem_Upgrade( );
                break;
            case DataManager.GAME_STATE.GEM_UPGRADE:
                Activate_Sword_Upgrade( );
                break;
        }

        if ( DataManager.m_nPageGUI != Enum.PAGE_GUI.NONE ) {
            m_cMainGUI_Ctrl.Evt_Btn_PageClose( );
        }

        Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
        AD_Manager.instance.Req_FullScreen_AD_By_MainBtns( );
    }

    public void Evt_Btn_SwordView() {
        Activate_Sword_View( );
        Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
    }

    public void Evt_Btn_AdWarningWnd_OK() {
        m_objADWarningWnd.SetActive( false );
    }

    #region Unused Part
    public void Evt_Btn_Sword() {
    }

    public void Evt_Btn_Sword_Effect() {
    }

    public void Evt_Btn_Jewel() {
    }

    public void Evt_Btn_Jewel_Copy() {
    }

    public void Evt_Btn_Gold() {
    }

    public void Evt_Btn_Abrasive() {
    }

    public void Evt_Btn_Init() {
    }

    #endregion Unused Part

    #endregion Event Callback

    /// <summary>
    /// Returns from the sword view to the upgrade mode passed in; any other state value does
    /// nothing.
    /// </summary>
    public void Evt_Close_SwordView( DataManager.GAME_STATE nGameState ) {
        switch ( nGameState ) {
            case DataManager.GAME_STATE.SWORD_UPGRADE:
                Activate_Sword_Upgrade( );
                break;
            case DataManager.GAME_STATE.GEM_UPGRADE:
                Activate_Gem_Upgrade( );
                break;
        }
    }

    // Activate Object & Value.
    private void Activate_Sword_View() {
        // Deactivate GUI_Controller
        Deactivate_GUI_Ctrl( );

        // Activate Controllers
        m_cMainGUI_Ctrl.Req_Set_Ctrl( DataManager.GAME_STATE.SWORD_VIEW );
        // The sword view, PvP, hunt and boss call Req_Set_Ctrl on the main GUI with their state;
        // only the two upgrade modes call Req_Activate_Ctrl instead.
        m_cSwordViewGUI_Ctrl.Req_Activate_Ctrl( );

        // Activate Game System
        m_cGameManager.Req_Activate_Sword_View( );

        // Update All GUI.
        DataManager.Update_GUI( );
        m_cSound_Manager.Req_Play_Music( Enum.MUSIC.SWORD_VIEW );

        // Each mode switch ends by asking the tutorial controller for its window, after the GUI
        // refresh and music.
        m_cTutorialWnd_Ctrl.Req_Activate_Wnd( );
    }

    /// <summary>
    /// Deactivate_GUI_Ctrl reads DataManager.m_nGameState to pick the controller of the mode being
    /// left, so it runs before any activation call of the new mode.
    /// </summary>
    private void Activate_Sword_Upgrade() {
        // Deactivate GUI_Controller
        Deactivate_GUI_Ctrl( );

        // Activate Controllers
        m_cMainGUI_Ctrl.Req_Activate_Ctrl( );
        m_cSwordGUI_Ctrl.Req_Activate_Ctrl( );

        // Activate Game System
        m_cGameManager.Req_Activate_Sword_Upgrade( );

        // Update All GUI.
        DataManager.Update_GUI( );

        // In sword upgrade the button shows its jewel side, where pressing it leads; tweenTarget
        // follows the visible texture so the press tween plays on that texture.
        m_btnUpgrade.tweenTarget = m_texBtnBack_Jewel.gameObject;
        m_texBtnBack_Sword.gameObject.SetActive( false );
        m_texBtnBack_Jewel.gameObject.SetActive( true );
        m_objBtnLb_Sword.SetActive( false );
        m_objBtnLb_Jewel.SetActive( true );

        m_cSound_Manager.Req_Play_Music( Enum.MUSIC.SWORD_UPGRADE );

        m_cTutorialWnd_Ctrl.Req_Activate_Wnd( );
    }

    private void Activate_Gem_Upgrade() {
        // Deactivate GUI_Controller
        Deactivate_GUI_Ctrl( );

        // Activate Controllers
        m_cMainGUI_Ctrl.Req_Activate_Ctrl( );
        m_cGemGUI_Ctrl.Req_Activate_Ctrl( );

        // Activate Game System
        m_cGameManager.Req_Activate_Gem_Upgrade( );

        // Update All GUI.
        DataManager.Update_GUI( );

        // Mirror of Activate_Sword_Upgrade: the sword side is shown here because pressing the
        // button returns to sword upgrade.
        m_btnUpgrade.tweenTarget = m_texBtnBack_Sword.gameObject;
        m_texBtnBack_Sword.gameObject.SetActive( true );
        m_texBtnBack_Jewel.gameObject.SetActive( false );
        m_objBtnLb_Sword.SetActive( true );
        m_objBtnLb_Jewel.SetActive( false );

        m_cSound_Manager.Req_Play_Music( Enum.MUSIC.JEWEL_UPGRADE );
        m_cTutorialWnd_Ctrl.Req_Activate_Wnd( );
    }

    private void Activate_PVP() {
        // Deactivate GUI_Controller
        Deactivate_GUI_Ctrl( );

        // Activate Controllers
        m_cMainGUI_Ctrl.Req_Set_Ctrl( DataManager.GAME_STATE.PVP );
        // PvP and BOSS_2 share PvPGUI_Ctrl; false here and true in Activate_Boss tell the two uses
        // apart.
        m_cPvPGUI_Ctrl.Req_Activate_Ctrl( false );

        // Activate Game System
        m_cGameManager.Req_Activate_PvP( );

        // Update All GUI.
        DataManager.Update_GUI( );
        m_cSound_Manager.Req_Play_Music( Enum.MUSIC.PVP );

        m_cTutorialWnd_Ctrl.Req_Activate_Wnd( );
    }

    /// <summary>
    /// StageNum is passed unchanged to GameManager; this class does not check its range.
    /// </summary>
    private void Activate_Hunt( int StageNum ) {
        // Deactivate GUI_Controller
        Deactivate_GUI_Ctrl( );

        // Activate Controllers
        m_cMainGUI_Ctrl.Req_Set_Ctrl( DataManager.GAME_STATE.HUNT );
        m_cHuntGUI_Ctrl.Req_Activate_Ctrl( );

        // Activate Game System
        m_cGameManager.Req_Activate_Hunt( StageNum );

        // Update All GUI.
        DataManager.Update_GUI( );
        m_cSound_Manager.Req_Play_Music( Enum.MUSIC.HUNT );

        m_cTutorialWnd_Ctrl.Req_Activate_Wnd( );
    }

    /// <summary>
    /// Maps StageNum 0 to 4 onto BOSS_1 to BOSS_5, with stage 1 shown by the PvP controller instead
    /// of the boss controller. For a StageNum outside 0 to 4 no controller is activated, yet
    /// GameManager.Req_Activate_Boss and the GUI refresh still run; no music is started in this
    /// method.
    /// </summary>
    private void Activate_Boss( int StageNum ) {
        // Deactivate GUI_Controller
        Deactivate_GUI_Ctrl( );

        switch ( StageNum ) {
            case 0:
                m_cMainGUI_Ctrl.Req_Set_Ctrl( DataManager.GAME_STATE.BOSS_1 );
                // The boss controller receives the raw stage index; for example StageNum 2 sets
                // state BOSS_3 and calls Req_Activate_Ctrl(2).
                m_cBossGUI_Ctrl.Req_Activate_Ctrl( 0 );
                break;
            case 1:
                m_cMainGUI_Ctrl.Req_Set_Ctrl( DataManager.GAME_STATE.BOSS_2 );
                m_cPvPGUI_Ctrl.Req_Activate_Ctrl( true );
                break;
            case 2:
                m_cMainGUI_Ctrl.Req_Set_Ctrl( DataManager.GAME_STATE.BOSS_3 );
                m_cBossGUI_Ctrl.Req_Activate_Ctrl( 2 );
                break;
            case 3:
                m_cMainGUI_Ctrl.Req_Set_Ctrl( DataManager.GAME_STATE.BOSS_4 );
                m_cBossGUI_Ctrl.Req_Activate_Ctrl( 3 );
                break;
            case 4:
                m_cMainGUI_Ctrl.Req_Set_Ctrl( DataManager.GAME_STATE.BOSS_5 );
                m_cBossGUI_Ctrl.Req_Activate_Ctrl( 4 );
                break;
        }

        // Activate Game System
        m_cGameManager.Req_Activate_Boss( StageNum );

        // Update All GUI.
        DataManager.Update_GUI( );

        m_cTutorialWnd_Ctrl.Req_Activate_Wnd( );
    }


    // Deactivate Object & Value.
    private void Deactivate_GUI_Ctrl() {
        // Closing mirrors the activation pairs: PVP and BOSS_2 both close PvPGUI_Ctrl, the other
        // boss states close BossGUI_Ctrl, and a state with no case, such as TITLE, closes nothing.
        switch ( DataManager.m_nGameState ) {
            case DataManager.GAME_STATE.SWORD_UPGRADE:
                m_cSwordGUI_Ctrl.Req_Deactivate_Ctrl( );
                break;
            case DataManager.GAME_STATE.GEM_UPGRADE:
                m_cGemGUI_Ctrl.Req_Deactivate_Ctrl( );
                break;
            case DataManager.GAME_STATE.SWORD_VIEW:
                m_cSwordViewGUI_Ctrl.Req_Deactivate_Ctrl( );
                break;
            case DataManager.GAME_STATE.PVP:
            case DataManager.GAME_STATE.BOSS_2:
                m_cPvPGUI_Ctrl.Req_Deactivate_Ctrl( );
                break;
            case DataManager.GAME_STATE.HUNT:
                m_cHuntGUI_Ctrl.Req_Deactivate_Ctrl( );
                break;
            case DataManager.GAME_STATE.BOSS_1:
            case DataManager.GAME_STATE.BOSS_3:
            case DataManager.GAME_STATE.BOSS_4:
            case DataManager.GAME_STATE.BOSS_5:
                m_cBossGUI_Ctrl.Req_Deactivate_Ctrl( );
                break;
        }
    }
    #region AD Buffer

    /// <summary>
    /// Every call is logged. When ads are skipped the backing texture is hidden and AD_Manager is
    /// not called at all, even for false; otherwise the texture and the ad banner are switched
    /// together.
    /// </summary>
    private void Activate_Banner( bool bActivate ) {
        LogManager.instance.Req_Report_Log( "GUI Manager Activate_Banner bActiveate : " + bActivate, Enum.LOG.ADS );

        // Ad가 제거된 상태면 배너를 출력하지 않아요!
        if ( DataManager.Shop_Data.bAD_SKIP == true ) {
            m_texBanner_Back.gameObject.SetActive( false );
            return;
        }

        if ( bActivate == true ) {
            m_texBanner_Back.gameObject.SetActive( true );
            m_cAD_Manager.Req_Activate_Banner( );
        }
        else {
            m_texBanner_Back.gameObject.SetActive( false );
            m_cAD_Manager.Req_Deactivate_Banner( );
        }
    }

    #endregion AD Buffer
}
