using UnityEngine;

/// <summary>
/// Main-screen controller: owns the fixed top, middle, bottom and buff GUI groups and swaps them
/// against the page GUI as menu pages open and close. Only one page controller is active at a time,
/// because every page change goes through Set_Page.
/// </summary>
public class MainGUI_Ctrl : MonoBehaviour
{		
	// REPEERENCE CLASS
	[Header("Reperence Class")]
	public GUIManager m_cGUIManager;
	public Attack_Ctrl m_cAttack_Ctrl;
	
	// GUI OBJECT
	[Header("GUI Object")]
	public GameObject m_objTopGUI;				// 상단 GUI
	public GameObject m_objTop2GUI;				// 상단 GUI(2)
	public GameObject m_objMiddleGUI;			// 중단 GUI
	public GameObject m_objBottomGUI;			// 하단 GUI
	public GameObject m_objBuffGUI;				// 버프 GUI
	public GameObject m_objPageGUI;				// 페이지 GUI

	public GameObject m_objRewardEffect_1;		// 퀘스트 보상 이펙트
	public GameObject m_objRewardEffect_2;
	public GameObject m_objExtra_RewardEffect_1;// 추가보상 보상 이펙트
	public GameObject m_objExtra_RewardEffect_2;
	public GameObject m_objQuit_Wnd;			// 나가기 윈도우
	public GameObject m_objPVPWarn_Wnd;			// PVP 경고 윈도우
	public GameObject m_objSNS_Share_Wnd;		// SNS 공유 윈도우

	public UILabel m_LbPVPWarn;					// PVP 경고 메시지

	public UITexture m_texShopBtn;				// 상점 버튼 텍스쳐
	public Texture m_texShopClose;				// 상점 버튼 텍스쳐 - 닫기
	public Texture m_texShopOpen;				// 상점 버튼 텍스쳐 - 열기

	public GameObject m_objHuntNoty_Effect;		// 사냥 알림 이펙트 오브젝트
	public GameObject m_objBossNoty_Effect;		// 보스 알림 이펙트 오브젝트

	public GameObject m_objSNS_BONUS_Btn;		// SNS 보상 버튼 오브젝트

	// BUFF OBJCET
	[Header("Buff Object")]
	public Buff_Object m_cBuff_Auto_Forge;		// 자동 강화
	public Buff_Object m_cBuff_Auto_Drop;		// 자동 드랍
	public Buff_Object m_cBuff_Auto_Combine;	// 자동 조합
	public Buff_Object m_cBuff_Auto_Abrasive;	// 자동 숫돌 얻기
	public Buff_Object m_cBuff_Auto_Hunt;		// 자동 사냥
	public Buff_Object m_cBuff_Hunt_Attack;		// 사냥 공격력

	// PAGE GUI CTRL
	[Header("PageGUI Ctrl")]
	public StageSelcte_Wnd m_cStageWnd;			// StageSelect Window 변수
	public Quest_Ctrl m_cQeust_Ctrl;			// 퀘스트 Ctrl 변수
	public Library_Ctrl m_cLibrary_Ctrl;		// 도감 Ctrl 변수
	public SwordIncerase_Ctrl m_cSwordIncrease_Ctrl;	// 수정강화 Ctrl 변수
	public SkillIncrease_Ctrl m_cSkillIncrease_Ctrl;	// 특성강화 Ctrl 변수
	public Equipment_Ctrl m_cEquipment_Ctrl;	// 장비Ctrl 변수
	public Shop_Ctrl m_cShop_Ctrl;				// 상점 Ctrl 변수
	public Setup_Ctrl m_cSetup_Ctrl;			// 설정 Ctrl 변수
	public Reward_Ctrl m_cReward_Ctrl;			// 보상 Ctrl 변수

	// Language Label
	[Header("Language Label")]
	public UILabel m_LbMission;					// 미션
	public UILabel m_LbLibrary;					// 도감
	public UILabel m_LbRanking;					// 랭킹
	public UILabel m_LbAcheive;					// 업적
	
	public UILabel m_LbMission_2;				// 미션
	public UILabel m_LbLibrary_2;				// 도감
	public UILabel m_LbRanking_2;				// 랭킹
	public UILabel m_LbAcheive_2;				// 업적

	public UILabel m_LbHunt;					// 사냥
	public UILabel m_LbBoss;					// 보스
	public UILabel m_LbPVP;						// PvP
	public UILabel m_LbSwordUpgrade;			// 수정강화
	public UILabel m_LbJewelUpgrade;			// 조각강화
	public UILabel m_LbSwordIncrease;			// 수정강화
	public UILabel m_LbSkillIncrease;			// 특성강화
	public UILabel m_LbEquipment;				// 장비
	public UILabel m_LbSwordView;				// 수집
	public UILabel m_LbQuitGame;				// 게임종료 알림 메시지
	public UILabel m_LbBtnOK;					// OK
	public UILabel m_LbBtnNo;					// NO
	public UILabel m_LbBtnDone;					// 확인
	public UILabel m_LbBtnReward;				// 보상
	public UILabel m_LbBtnReward_2;				// 보상
	public UILabel m_LbSNS_Share_Msg;			// SNS 공유하기 메시지
	public UILabel m_LbSNS_Bonus;				// SNS 보상
	public UILabel m_LbBtnSNS_OK;				// SNS 공유하기
	public UILabel m_LbBtnSNS_No;				// SNS 종료하기

	public UILabel m_lbTitle;
	
	// PVP Ctrl
	private string m_strPVPCoolTime;
	private string m_strPVPLevel;
	
	// Ctrl Variable
	private int Cnt = 0;

	/// <summary>
	/// Startup sequence. Page state is reset to NONE before Set_Page runs, so the page GUI ends up
	/// closed and each group is restored according to the current game state. The controller then
	/// hides itself until Req_Activate_Ctrl is called.
	/// </summary>
	public void Initialize()
	{
		// Variable Setup
		DataManager.m_nPageGUI = Enum.PAGE_GUI.NONE;
		
		// Ctrl Setup
		m_cStageWnd.Initialize();
		// Every page controller is initialized here, before Set_Page calls Req_Deactivate_Ctrl on
		// each of them.
		m_cQeust_Ctrl.Initialize();
		m_cSwordIncrease_Ctrl.Initialize();
		m_cSkillIncrease_Ctrl.Initialize();
		m_cEquipment_Ctrl.Initialize();
		m_cShop_Ctrl.Initialize();
		m_cLibrary_Ctrl.Initialize();
		m_cSetup_Ctrl.Initialize();
		m_cReward_Ctrl.Initialize();

		// Object Setup
		m_objRewardEffect_1.SetActive(false);
		m_objRewardEffect_2.SetActive(false);
		m_objExtra_RewardEffect_1.SetActive(false);
		m_objExtra_RewardEffect_2.SetActive(false);
		m_objQuit_Wnd.SetActive(false);
		m_objPVPWarn_Wnd.SetActive(false);
		m_objSNS_Share_Wnd.SetActive(false);
		m_objSNS_BONUS_Btn.SetActive(false);

		m_objHuntNoty_Effect.SetActive(false);
		m_objBossNoty_Effect.SetActive(false);

		// Buff Setup
		m_cBuff_Auto_Forge.Initialize(Enum.INCREASE_ITEM.SWORD_AUTO_FORGE, true);
		m_cBuff_Auto_Drop.Initialize(Enum.INCREASE_ITEM.JEWEL_AUTO_DROP, true);
		m_cBuff_Auto_Combine.Initialize(Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE, true);
		m_cBuff_Auto_Abrasive.Initialize(Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET, true);
		m_cBuff_Auto_Hunt.Initialize(Enum.INCREASE_ITEM.SWORD_AUTO_HUNT, true);
		m_cBuff_Hunt_Attack.Initialize(Enum.INCREASE_ITEM.HUNT_ATTACK_2, true);
		
		// PageGUI Setup
		Set_Page();
		
		// Language Setup
		Init_Language();

		// Object Setup
		this.gameObject.SetActive(false);
	}

	// Initialize Language
	public void Init_Language()
	{
		// Labels are filled from the current language table. Call this again after a language
		// change so the texts are rebuilt.
		m_lbTitle.text = Language_Data.Req_Get_Language_GUI("ID_TITLE_1");
		
		m_LbMission.text 		= Language_Data.Req_Get_Language_GUI("ID_MAIN_MISSION");
		m_LbLibrary.text 		= Language_Data.Req_Get_Language_GUI("ID_MAIN_LIBRARY");
		m_LbRanking.text 		= Language_Data.Req_Get_Language_GUI("ID_MAIN_RANK");
		m_LbAcheive.text 		= Language_Data.Req_Get_Language_GUI("ID_MAIN_ACHIEVE");

		m_LbMission_2.text 		= Language_Data.Req_Get_Language_GUI("ID_MAIN_MISSION");
		m_LbLibrary_2.text 		= Language_Data.Req_Get_Language_GUI("ID_MAIN_LIBRARY");
		m_LbRanking_2.text 		= Language_Data.Req_Get_Language_GUI("ID_MAIN_RANK");
		m_LbAcheive_2.text 		= Language_Data.Req_Get_Language_GUI("ID_MAIN_ACHIEVE");

		m_LbHunt.text 			= Language_Data.Req_Get_Language_GUI("ID_MAIN_HUNT");
		m_LbBoss.text 			= Language_Data.Req_Get_Language_GUI("ID_MAIN_BOSS");
		m_LbPVP.text 			= Language_Data.Req_Get_Language_GUI("ID_MAIN_PVP");
		m_LbSwordUpgrade.text	= Language_Data.Req_Get_Language_GUI("ID_MAIN_SWORD_UPGRADE");
		m_LbJewelUpgrade.text	= Language_Data.Req_Get_Language_GUI("ID_MAIN_JEWEL_UPGRADE");
		m_LbSwordIncrease.text	= Language_Data.Req_Get_Language_GUI("ID_MAIN_SWORD_INCREASE");
		m_LbSkillIncrease.text	= Language_Data.Req_Get_Language_GUI("ID_MAIN_SKILL_INCREASE");
		m_LbEquipment.text		= Language_Data.Req_Get_Language_GUI("ID_MAIN_SKILL_EQUIPMENT");
		m_LbSwordView.text		= Language_Data.Req_Get_Language_GUI("ID_MAIN_SWORD_VIEW");

		// Btn Hunt 
		m_LbBtnReward.text		= Language_Data.Req_Get_Language_GUI("ID_TUTORIAL_REWARD");

		// Btn Boss
		m_LbBtnReward_2.text	= Language_Data.Req_Get_Language_GUI("ID_TUTORIAL_REWARD");

		// Quit Window
		m_LbQuitGame.text		= Language_Data.Req_Get_Language_GUI("ID_WND_QUIT");
		m_LbBtnOK.text			= Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
		m_LbBtnNo.text			= Language_Data.Req_Get_Language_GUI("ID_WND_BTN_NO");

		// PVP Warning Window
		m_LbBtnDone.text		= Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
		// The PvP cooldown prefix ends with a newline, so the remaining time from
		// Get_PVP_Cool_Time is appended on its own line.
		m_strPVPCoolTime		= Language_Data.Req_Get_Language_GUI("ID_PVP_TITLE") + "\n" + 
								  Language_Data.Req_Get_Language_GUI("ID_COOLTIME") + "\n";
		m_strPVPLevel			= Language_Data.Req_Get_Language_GUI("ID_WND_PVP_WARN");

		// SNS Share Window
		m_LbSNS_Share_Msg.text	= Language_Data.Req_Get_Language_GUI("ID_SNS_SHARE_BONUS");
		// The same bonus that Evt_Btn_SNS_Link_OK grants.
		m_LbSNS_Bonus.text		= "+" + DataManager.SNS_SHARE_BONUS.ToString();
		m_LbBtnSNS_OK.text		= Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
		m_LbBtnSNS_No.text		= Language_Data.Req_Get_Language_GUI("ID_WND_BTN_NO");
	}

	// Reset Language
	public void Reset_Language()
	{
		// Sword Name
		DataManager.Set_SwordName_Language();

		// Ctrl Reset Language
		m_cStageWnd.Reset_Language();
		m_cSwordIncrease_Ctrl.Reset_Language();
		m_cSkillIncrease_Ctrl.Reset_Language();
		m_cEquipment_Ctrl.Reset_Language();
		m_cShop_Ctrl.Reset_Language();
		m_cSetup_Ctrl.Init_Language();
		m_cReward_Ctrl.Reset_Language();
		m_cQeust_Ctrl.Reset_Language();
		m_cLibrary_Ctrl.Init_Language();
	}

	// Activate_Ctrl
	public void Req_Activate_Ctrl()
	{
		// Object Activation
		m_objTopGUI.SetActive(true);
		m_objTop2GUI.SetActive(true);
		m_objMiddleGUI.SetActive(true);
		m_objBottomGUI.SetActive(true);
		m_objBuffGUI.SetActive(true);
		
		m_objRewardEffect_1.SetActive(false);
		m_objRewardEffect_2.SetActive(false);
		m_objExtra_RewardEffect_1.SetActive(false);
		m_objExtra_RewardEffect_2.SetActive(false);
		m_objQuit_Wnd.SetActive(false);
		m_objPVPWarn_Wnd.SetActive(false);
		m_objSNS_Share_Wnd.SetActive(false);

		if(AddOnDataManager.bSNS_SHARE == false)
		{
			m_objSNS_BONUS_Btn.SetActive(true);
		}
		else
		{
			// None Activate
		}

		// Activate Main Gui
		this.gameObject.SetActive(true);
	}
	
	// Decativate_Ctrl
	public void Req_Deactivate_Ctrl()
	{
		this.gameObject.SetActive(false);
	}

	// Set Ctrl
	public void Req_Set_Ctrl(DataManager.GAME_STATE nGameState)
	{
		switch(nGameState)
		{
			case DataManager.GAME_STATE.SWORD_VIEW:
			case DataManager.GAME_STATE.PVP:
			case DataManager.GAME_STATE.HUNT:
			case DataManager.GAME_STATE.BOSS_1:
			case DataManager.GAME_STATE.BOSS_2:
			case DataManager.GAME_STATE.BOSS_3:
			case DataManager.GAME_STATE.BOSS_4:
			case DataManager.GAME_STATE.BOSS_5:
				m_objTop2GUI.SetActive(false);
				m_objMiddleGUI.SetActive(false);
				m_objBottomGUI.SetActive(false);
				break;
		}
	}
	
	// Update Buff Objects
	public void Req_Update_Buff_Objects()
	{
		m_cBuff_Auto_Forge.Req_Update_GUI();
		m_cBuff_Auto_Drop.Req_Update_GUI();
		m_cBuff_Auto_Combine.Req_Update_GUI();
		m_cBuff_Auto_Abrasive.Req_Update_GUI();
		m_cBuff_Auto_Hunt.Req_Update_GUI();
		m_cBuff_Hunt_Attack.Req_Update_GUI();
	}

	// Mark Quest Reward
	public void Req_Mark_QuestReward(bool bReward)
	{
		if(m_objRewardEffect_1.active != bReward ||
		   m_objRewardEffect_2.active != bReward)
		{
			m_objRewardEffect_1.SetActive(bReward);
			m_objRewardEffect_2.SetActive(bReward);
		}
	}
	
	// BackKey
	public void Req_BackKey()
	{
		if(DataManager.Tutorial.bStoryDone == true &&
		   DataManager.Tutorial.bTutorialDone == true)
		{
			if(m_objPVPWarn_Wnd.active == true)
			{
				// PVP Warning Window OFF
				m_objPVPWarn_Wnd.SetActive(false);
			}
			else
			{
				if(m_objQuit_Wnd.active == true)
				{
					// Quit Window OFF
					m_objQuit_Wnd.SetActive(false);
				}
				else
				{
					if(m_objSNS_Share_Wnd.active == true)
					{
						// SNS Share Window OFF
						m_objSNS_Share_Wnd.SetActive(false);
					}
					else
					{
						// Save Data
						SaveManager.SaveData_All();

						// Quit Window ON
						m_objQuit_Wnd.SetActive(true);
					}
				}
			}
		}
	}

	// Update PVP Time
	public void Req_Update_PVP_Time()
	{
		if(m_objPVPWarn_Wnd.active == true)
		{
			// Check Sword Level
			if(DataManager.Sword_Value.nLevel >= 15)
			{	
				m_LbPVPWarn.text = m_strPVPCoolTime + DataManager.Get_PVP_Cool_Time();
			}
			else
			{
				// None Activate
			}	
		}
		else
		{
			// None Activate
		}
	}

	// Change Shop Texture
	public void Req_Change_ShopTexture()
	{
		if(gameObject.active == true)
		{
			if(Cnt < 1000)
			{
				Cnt++;
				if(m_texShopBtn.mainTexture != m_texShopClose)
				{
					m_texShopBtn.mainTexture = m_texShopClose;
				}
				else
				{
					// None Activate;
				}
			}
			else
			{
				if(m_texShopBtn.mainTexture != m_texShopOpen)
				{
					m_texShopBtn.mainTexture = m_texShopOpen;
				}
				else
				{
					// None Activate;
				}
				return;
			}
		}
		else
		{
			// None Activate;
		}
	}

	// Update Reward Activate
	public void Req_Update_RewardActivate()
	{
		bool bAble = m_cReward_Ctrl.Req_Update_ScrollItem();

		if(m_objExtra_RewardEffect_1.active != bAble ||
		   m_objExtra_RewardEffect_2.active != bAble)
		{
			m_objExtra_RewardEffect_1.SetActive(bAble);
			m_objExtra_RewardEffect_2.SetActive(bAble);
		}
	}

	// Activate BtnNoty Effect
	public void Req_Activate_BtnNoty_Effect()
	{
		m_objHuntNoty_Effect.SetActive(true);
		m_objBossNoty_Effect.SetActive(true);
	}

	//======================================================================
	//    Main GUI Event Function
	//======================================================================
	// Button Event - Shop
	public void Evt_Btn_PageShop()
	{
		// Change Page
		DataManager.m_nPageGUI = Enum.PAGE_GUI.SHOP;
		Set_Page();

		// Play Sound
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	// Button Event - Setup
	public void Evt_Btn_PageSetup()
	{
		// Change Page
		DataManager.m_nPageGUI = Enum.PAGE_GUI.SETUP;
		Set_Page();

		// Play Sound
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	// Button Event - Close
	public void Evt_Btn_PageClose()
	{
		// Change Page
		DataManager.m_nPageGUI = Enum.PAGE_GUI.NONE;
		Set_Page();

		// Play Sound
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	// Button Event - Quest
	public void Evt_Btn_Quest()
	{
		// Change Page
		DataManager.m_nPageGUI = Enum.PAGE_GUI.QUEST;
		Set_Page();

		// Play Sound
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	// Button Event - Library
	public void Evt_Btn_Library()
	{
		// Change Page
		DataManager.m_nPageGUI = Enum.PAGE_GUI.LIBRARY;
		Set_Page();

		// Play Sound
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	// Button Event - Reward
	public void Evt_Btn_Reward()
	{
		// Change Page
		DataManager.m_nPageGUI = Enum.PAGE_GUI.REWARD;
		Set_Page();

		// Play Sound
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	// Button Event - Hunt
	public void Evt_Btn_Hunt()
	{
		// Change Page
		DataManager.m_nPageGUI = Enum.PAGE_GUI.STAGE;
		Set_Page(Enum.HUNT_STAGE.HUNT);

		// Notice OFF
		m_objHuntNoty_Effect.SetActive(false);

		// Play Sound
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	// Button Event - Boss
	public void Evt_Btn_Boss()
	{
		// Change Page
		DataManager.m_nPageGUI = Enum.PAGE_GUI.STAGE;
		Set_Page(Enum.HUNT_STAGE.BOSS);

		// Notice OFF
		m_objBossNoty_Effect.SetActive(false);

		// Play Sound
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	// Button Event - PvP
	public void Evt_Btn_PvP()
	{
		// Check Level
		if(DataManager.Sword_Value.nLevel >= 15)
		{
			if(DataManager.Cool_Time.nPVP <= 0)
			{
				m_cGUIManager.Req_Activate_PVP();

				// Play Sound
				Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
			}
			else
			{
				// Setup Warning Window
				m_LbPVPWarn.text = m_strPVPCoolTime + DataManager.Get_PVP_Cool_Time();
				m_objPVPWarn_Wnd.SetActive(true);
			}
		}
		else
		{
			// Setup Warning Window
			m_LbPVPWarn.text = Language_Data.Req_Insert_Numver(m_strPVPLevel, 15.ToString());
			m_objPVPWarn_Wnd.SetActive(true);
		}
	}

	// Button Event - SwordIncrease
	public void Evt_Btn_SwordIncrease()
	{
		// Change Page
		DataManager.m_nPageGUI = Enum.PAGE_GUI.SWORD_INCREASE;
		Set_Page();

		// Play Sound
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
		
		// Activate Ad
		AD_Manager.instance.Req_FullScreen_AD_By_MainBtns();
	}

	// Button Event - SkillIncrease
	public void Evt_Btn_SKillIncrease()
	{
		// Change Page
		DataManager.m_nPageGUI = Enum.PAGE_GUI.SKILL_INCREASE;
		Set_Page();

		// Play Sound
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);

		// Activate Ad
		AD_Manager.instance.Req_FullScreen_AD_By_MainBtns();
	}

	// Button Event - Equipment
	public void Evt_Btn_Equipmnet()
	{
		// Change Page
		DataManager.m_nPageGUI = Enum.PAGE_GUI.EQUIPMENT;
		Set_Page();

		// Play Sound
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);

		// Activate Ad
		AD_Manager.instance.Req_FullScreen_AD_By_MainBtns();
	}
	
	// Button Event - Quit_OK
	public void Evt_Btn_Quit_OK()
	{
		Application.Quit();
	}
	
	// Button Event - Quit_CANCEL
	public void Evt_Btn_Quti_CANCEL()
	{
		// Deactivate Quit Window
		m_objQuit_Wnd.SetActive(false);
	}

	// Button Event - PVPWarn_Done
	public void Evt_Btn_PVPWarn_Done()
	{
		// Deactivate PVP Warning Window
		m_objPVPWarn_Wnd.SetActive(false);
	}

	// Button Event - Hunt_Attack Double ON/OFF
	public void Evt_Btn_HuntAttackDouble_ONOFF()
	{
		// Set ON/OFF
		AddOnDataManager.bHUNT_ATTACK_ON = !AddOnDataManager.bHUNT_ATTACK_ON;
		m_cAttack_Ctrl.Req_DoubleAttack_ONOFF();

		// Update Btn GUI
		m_cBuff_Hunt_Attack.Req_Update_GUI();
	}

	// Button Event - SNS Share Window
	public void Evt_Btn_SNS_Share_Wnd()
	{
		// Open Window
		m_objSNS_Share_Wnd.SetActive(true);
	}

	// Button Event - SNS Link OK
	public void Evt_Btn_SNS_Link_OK()
	{
		// Give Bonus
		AddOnDataManager.bSNS_SHARE = true;
		DataManager.Update_AbrasivePoint(DataManager.SNS_SHARE_BONUS);

		// SNS Button OFF
		m_objSNS_BONUS_Btn.SetActive(false);
		
		// URL
		if(AddOnDataManager.nLANGUAGE == SystemLanguage.Korean)
		{
			Application.OpenURL("https://videos.example/share/video-1/");
		}
		else
		{	
			Application.OpenURL("https://videos.example/share/video-2/");
		}

		// Close Window
		m_objSNS_Share_Wnd.SetActive(false);
	}

	// Button Event - SNS Link CANCEL
	public void Evt_Btn_SNS_Link_CANCEL()
	{
		m_objSNS_Share_Wnd.SetActive(false);
	}

	// Button Event - HuntStage Select
	public void Evt_Hunt_Stage(int IDX)
	{
		// Page Exit
		DataManager.m_nPageGUI = Enum.PAGE_GUI.NONE;
		Set_Page();

		// GameState == HUNT
		m_cGUIManager.Req_Activate_Hunt(IDX);
	}

	// Button Event - BossStage Select
	public void Evt_Boss_Stage(int IDX)
	{
		// Page Exit
		DataManager.m_nPageGUI = Enum.PAGE_GUI.NONE;
		Set_Page();
	
		// GameState == BOSS
		m_cGUIManager.Req_Activate_Boss(IDX);
	}

	//======================================================================
	//    Private Fucntion
	//======================================================================
	// Activate PageGUI
	private void Activate_PageGUI()
	{
		// GUI Object Activation
		m_objTop2GUI.SetActive(false);
		m_objMiddleGUI.SetActive(false);
		m_objBuffGUI.SetActive(false);
		m_objPageGUI.SetActive(true);
	}

	// Deactivate PageGUI
	private void Deactivate_PageGUI()
	{
		// State Check
		if(DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE ||
		   DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE)
		{
			m_objTop2GUI.SetActive(true);
			m_objMiddleGUI.SetActive(true);
			m_objBuffGUI.SetActive(true);
		}
		else if(DataManager.m_nGameState == DataManager.GAME_STATE.HUNT)
		{
			m_objBuffGUI.SetActive(true);
		}
		
		m_objPageGUI.SetActive(false);
	}

	// Set Page
	private void Set_Page(Enum.HUNT_STAGE nHunt = Enum.HUNT_STAGE.NONE)
	{
		// Off All Ctrl
		m_cQeust_Ctrl.Req_Deactivate_Ctrl();
		m_cStageWnd.Req_Deactivate_Ctrl();
		m_cSwordIncrease_Ctrl.Req_Deactivate_Ctrl();
		m_cSkillIncrease_Ctrl.Req_Deactivate_Ctrl();
		m_cEquipment_Ctrl.Req_Deactivate_Ctrl();
		m_cShop_Ctrl.Req_Deactivate_Ctrl();
		m_cLibrary_Ctrl.Req_Deactivate_Ctrl();
		m_cSetup_Ctrl.Req_Deactivate_Ctrl();
		m_cReward_Ctrl.Req_Deactivate_Ctrl();

		// State Check
		switch(DataManager.m_nPageGUI)
		{
			case Enum.PAGE_GUI.NONE:
				Deactivate_PageGUI();
				break;
			case Enum.PAGE_GUI.QUEST:
				Activate_PageGUI();
				m_cQeust_Ctrl.Req_Activate_Ctrl();
				break;
			case Enum.PAGE_GUI.STAGE:
				Activate_PageGUI();
				m_cStageWnd.Req_Activate_Ctrl(nHunt);
				break;
			case Enum.PAGE_GUI.SWORD_INCREASE:
				Activate_PageGUI();
				m_cSwordIncrease_Ctrl.Req_Activate_Ctrl();
				break;
			case Enum.PAGE_GUI.SKILL_INCREASE:
				Activate_PageGUI();
				m_cSkillIncrease_Ctrl.Req_Activate_Ctrl();
				break;
			case Enum.PAGE_GUI.EQUIPMENT:
				Activate_PageGUI();
				m_cEquipment_Ctrl.Req_Activate_Ctrl();
				break;
			case Enum.PAGE_GUI.SHOP:
				Activate_PageGUI();
				m_cShop_Ctrl.Req_Activate_Ctrl();
				break;
			case Enum.PAGE_GUI.SETUP:
				Activate_PageGUI();
				m_cSetup_Ctrl.Req_Activate_Ctrl();
				break;
			case Enum.PAGE_GUI.LIBRARY:
				Activate_PageGUI();
				m_cLibrary_Ctrl.Req_Activate_Ctrl();
				break;
			case Enum.PAGE_GUI.REWARD:
				Activate_PageGUI();
				m_cReward_Ctrl.Req_Activate_Ctrl();
				break;
		}
	}
}
