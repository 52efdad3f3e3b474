/*
 * Holds the game's shared state as static fields plus the balance constants, and turns saved
 * levels into live stat values. Start-up runs Initialize to create the lists, then
 * Init_GUI_UpdateCtrl, then Init_GameData, which ends in Init_GameValue. The Set_ methods copy
 * Table_Data rows indexed by saved levels into the *_Value structs, and the Get_ methods sum these
 * for combat. The Update_ methods change gold, abrasive, experience and the fever gauge, then ask
 * the GUI controller to redraw. Update_Seconds counts whole-second timers down to zero, and
 * Update_Float_Seconds counts skill timers and the fever gauge in 0.1-second steps.
 */
using UnityEngine;
using System.Collections.Generic;
using Enum;

public static partial class DataManager{
	/// <summary>
	/// Every Update_ method that redraws calls Req_Update_GUI on this field, so Init_GUI_UpdateCtrl
	/// must store a controller before any of them runs.
	/// </summary>
	public static GUI_Update_Ctrl m_cGUI_Update_Ctrl;	
	
	#region 게임 밸런스 조정 데이터
	
	public const bool TEST_MODE = false;
	/// <summary>
	/// Get_AttackRange starts from this value and adds ATTACK_INCREASE_RANGE scaled by the upgrade
	/// percentage.
	/// </summary>
	public const float ATTACK_RANGE = 1.0f;					// 공격 범위 기본값
	public const float ATTACK_INCREASE_RANGE = 4.0f;		// 공격 범위 총 증폭 한계치
	
	public const int TOUCH_EXP = 1;					// 탭 횟수당 < 경험치에 추가될 값 >
	public const int FEVER_MAX = 700;				// 광란(감수) 도전 시작 탭 횟수 <X 번 째 탭일 때 광란(감수) 도전 시작, 시작시 + 1 됨>
	public const int TOUCH_FEVER = 1;				// 터치 횟수당 광란(감수)게이지에 추가될 값
	public const int FEVER_TIME = 15;				// 광란(감수) 유지 시간
	public const int FEVER_GOLD = 20;				// 광란(감수) 도전시작 때부터 감수 몬스터가 존재해야 하는 횟수
	
	/// <summary>
	/// The AD_ and _BUF_ minute values are multiplied by 60 in the Set_ buff methods, because
	/// Cool_Time counts seconds.
	/// </summary>
	public const int AD_TIME = 10;					// 광고보기의 유효 시간 - 단위 '분'
	public const int AD_EXP_TIME = 3;				// 광고보기 < 2배 경험치 획득 > 의 유효 시간 - 단위 '분'
	public const int AD_GOLD_BUF_TIME = 10;			// 광고보기 < 2배 골드 획득 > 의 유효 시간 - 단위 '분'
	public const int AD_EXP_BUF_TIME = 3;			// 광고보기 < 2배 경험치 획득 > 의 유효 시간 - 단위 '분'
	/// <summary>
	/// Set_Abrasive_Get pays this amount plus GET_GOLDBONUS_RATE for each earlier view counted in
	/// Cool_Time.nAbrasive_AD_Bonus.
	/// </summary>
	public const int GET_GOLDBONUS = 10000;			// 광고보기에 의한 골드 획득량
	public const int GET_GOLDBONUS_RATE = 1000;		// 광고보기 횟수당 추가 획득할 골드량
	public const int EXP_AD_BUF_RATE = 2;				// 경험치 << 광고또는 구매 >> 획득에 의한 배율
	public const int EXP_AUTO_BUF_RATE = 3;				// 경험치 << 오토제련 >> 획득에 의한 배율
	
	public const int HUNT_STAGE_UNIT = 10;			// 사냥 스테이지 개수
	public const int BOSS_STAGE_CNT = 5;			// 보스 스테이지 개수
	public const int FIELD_ABRASIVE_RATE = 10;		// 적에게 감수 보석이 나올 확률 > TOUCH_FEVER * 10%
	
	public const int FIELD_ABRASIVE_CNT = 2;		// 몬스터 사냥에서 획득할 연마석 양
	public const int ATTACK_ALL_CNT_BASE = 1;		// 몬스터 전체 공격 스킬 사용 회수 초기값
	public const int ATTACK_ALL_CNT_PAY = 3;		// 몬스터 전체 공격 스킬 업그래이드시 적용될 값
	
	public const int REWARD_GOLD_FIRST = 1000000;	// 최초 플레이 선물 - 골드
	public const int REWARD_ABRASIVE_FIRST = 500; 	// 최초 플레이 선물 - 연마석
	
	public const int TOUCH_LIMIT = 3;				// 사냥시 탭 제한 회수
	public const int AUTO_ABRASIVE_CNT = 2;			// 오토 연마 1회 제공량
	public const int JEWEL_HOLE_PRICE = 2000; 		// 특화석 홀 추가 가격 - 감수 몬스터 가치결정
	public const int EQUIPMENT_PRICE = 300; 		// PVP시 승무원 가격
	
	public const int QUEST_COUNT = 15;				// 퀘스트 총 횟수
	
	public const int REVIEW_LEVEL = 10;				// 리뷰요청 보여주는 레벨 - 레벨10 클리어시와 다시 테이틀로 넘어가면서 랜덤하게 보이게
	
	/// <summary>
	/// Update_GoldPoint, Update_GoldBuffPoint and Update_AbrasivePoint clamp to this value, and at
	/// the cap they also set the matching accumulated total to it.
	/// </summary>
	public const int GOLD_ABRA_LIMIT = 1999999999;	// 골드/연마석 한계치
	
	/// <summary>
	/// Besides its own name, this value caps Cool_Time.nAbrasive_AD_Bonus, is subtracted from the
	/// next-level EXP once the sword is at its last level, and is the starting m_nBossHP_MAX.
	/// </summary>
	public const int SNS_SHARE_BONUS = 100;			// SNS -> 감수 몬스터 + 몬스터 HP 체력로 사용됨.
	
	public const float COMBO_ATTACK_DELAY = 0.28f;	// 연속 공격 딜레이
	
	#endregion
	
	
	#region 코드에서 작동하는 데이터	
	
	public static COOL_TIME Cool_Time;						// 버프 및 광고보기의 유효시간 관리
	public static SKILL_BUFF Skill_Buff_State;				// 스킬 <자동제련,광석발견,보석획득,조합,연마>의 On / Off 사용 체크
	/// <summary>
	/// Current and lifetime gold and abrasive counts; Init_GameValue and the Update_ point methods
	/// are the code here that changes them.
	/// </summary>
	public static POINT_DATA Point_Data;
	
	public static SWORD_DATA Sword_Data;					// 칼의 보유 경험치 및 롱 상 수치
	public static SKILL_DATA Skill_Data;					// 각 스킬의 레벨 체크
	public static JEWEL_DATA Jewel_Data;
	public static EQUIPMENT_DATA Equipment_Data;
	public static SHOP_DATA Shop_Data;
	public static PVP_DATA PVP_Data;
	public static SETUP_DATA Setup_Data;
	
	public static JEWEL_LIST Jewel_List;
	public static ACHIEVEMENT_LIST Achievement_List;
	public static QUEST_LIST Quest_List;
	public static READER_BOARD ReaderBoard;
	public static UNLOCK UnLock;
	public static TUTORIAL Tutorial;

	public static GAME_STATE m_nGameState;
	public static PAGE_GUI m_nPageGUI;

	/// <summary>
	/// Set to true by Update_SWORD_Fever when the gauge reaches FEVER_MAX, and set back to false by
	/// Update_Float_Seconds when m_fFeverTime runs out.
	/// </summary>
	public static bool m_bFeverTime;					// 현재 광란일 때는 true, 아니라면 false
	public static bool m_bJewelTime;					// 특화석 사용중일때는 true, 아니라면 false - 특화석은 광란도 초기화
	/// <summary>
	/// Update_Float_Seconds counts this down by 0.1 only while m_bJewelTime is false, so the
	/// countdown starts after jewel time is cleared.
	/// </summary>
	public static float m_fFeverTime;					// 광란일때 사용할 15초 카운팅 초기값
		

	public static SWORD_VALUE Sword_Value;					// 칼의 이름, 레벨, 각 스탯, 현재 스테이지, 몬스터 HP 값
	public static SWORD_INCRESE_VALUE Sword_Increase_Value;	// 강화 모드에 쓰일 강화된 칼의 스탯
	public static SKILL_INCRESE_VALUE Skill_Increase_Value;	// 스킬 모드에 쓰일 업그레이드된 스킬의 수치값
	public static EQUIPMENT_VALUE Equipment_Value;			// 장비의 수치값
	public static GEM_BONUS Gem_Bonus;						// 몬스터 사냥 모드에 쓰일 보석 보너스

	public static GEM_KIND m_nGem_Sel_Kind;
	public static int m_nGem_Sel_Index;
	public static List<Gem_Object> m_lstGemObject;

	/// <summary>
	/// Starts at FEVER_GOLD, which is 20.
	/// </summary>
	public static int m_nEnemyCnt_MAX = FEVER_GOLD;

	public static int m_nHunt_StageNum;
	public static float m_fSword_Stamina_Hunt;				// 몬스터 사냥시 몬스터 사라지는 횟수. -10초 기준
	public static bool m_bStopAttack;						// 몬스터를 10초 만에 다 못 잡으면 몬스터 공격 가능 횟수가 줄어든다.
	public static int m_nBossHP;
	/// <summary>
	/// Starts at SNS_SHARE_BONUS, which is 100.
	/// </summary>
	public static int m_nBossHP_MAX = SNS_SHARE_BONUS;
	
	public static bool m_bCloudLoadDone_Quit;
	#endregion
	
	
	/// <summary>
	/// Creates the quest array and the jewel, achievement and gem lists. Init_Achievement_Data
	/// writes into these, so this must run before Init_GameData.
	/// </summary>
	public static void Initialize(){		
		Quest_List.m_arrQuestValue = new int[QUEST_COUNT];
		
		Jewel_List.m_lstJewelObjects = new List<JEWEL_OBJECT>();
		
		Achievement_List.m_lstAchievements = new List<bool>();
		
		m_lstGemObject = new List<Gem_Object>();
		
		m_nGameState = GAME_STATE.TITLE;
		m_nGem_Sel_Kind = GEM_KIND.NONE;
		m_nGem_Sel_Index = 0;
		
		m_bFeverTime = false;
		
		m_bCloudLoadDone_Quit = false;
	}
	
	public static void Init_GUI_UpdateCtrl(GUI_Update_Ctrl cGUI_UpdateCtrl){
		m_cGUI_Update_Ctrl = cGUI_UpdateCtrl;
	}
	
	/// <summary>
	/// Resets saved progress to a new-game state, then calls Init_GameValue so the derived values
	/// match the zeroed levels. Init_CoolTime reads Table_Data, so the tables must be loaded first.
	/// </summary>
	public static void Init_GameData(){		
		Point_Data.nGold_Point = 0;
		Point_Data.nAbrasive_Point = 0;
		
		Point_Data.nGold_Accum_Point = 0;
		Point_Data.nAbrasive_Accum_Point = 0;
		
		Setup_Data.bSound = true;
		Setup_Data.bMusic = true;
		Setup_Data.bCouponDone = false;
		
		Init_Sword_Data();
		Init_SKill_Data();
		Init_Buff_State();
		Init_CoolTime();
		Init_Equipment_Data();
		Init_Jewel_Data();
		Init_Shop_Data();
		Init_PVP_Data();
		Init_Achievement_Data();
		Init_ReaderBoard();
		Init_UnLock();
		Init_Tutorial();
		
		Init_GameValue();
	}
	
	/// <summary>
	/// Rebuilds every derived *_Value struct from the saved levels; call it again after loading
	/// saved data or changing a level.
	/// </summary>
	public static void Init_GameValue(){
		Set_Sword_Value();
		Set_Sword_Increase_Value();
		Set_Skill_Increase_Value();
		Set_Equipment_Value();
		
		// A gold balance below -10,000,000 is replaced by 50,000,000, and the accumulated total is
		// set to the same value.
		if(Point_Data.nGold_Point < -10000000){
			Point_Data.nGold_Point = 50000000;
			Point_Data.nGold_Accum_Point = 50000000;
		}
		
		// The same guard for abrasive: a balance below -2,000 becomes 1,000 for both the current
		// and the accumulated count.
		if(Point_Data.nAbrasive_Point < -2000){
			Point_Data.nAbrasive_Point = 1000;
			Point_Data.nAbrasive_Accum_Point = 1000;
		}
	}
	
	/// <summary>
	/// Forces a garbage collection and then asks Unity to unload assets that nothing references any
	/// longer.
	/// </summary>
	public static void Clear_Memory(){
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
	}
	
	/******************************************************* Data Init ********************************************************/
	// 전체 메모리 데이터 초기화
	public static void Init_Sword_Data(){
		Sword_Data.nSword_IDX = 0;
		Sword_Data.nSword_EXP = 0;
		Sword_Data.fSword_Fever = 0;
		
		Sword_Data.nAttack_Level = 0;
		Sword_Data.nCriticalDmg_Level = 0;
		Sword_Data.nCriticalRate_Level = 0;
		Sword_Data.nStamina_Level = 0;
		Sword_Data.nRange_Level = 0;

		Sword_Data.nExtra_Attack_Level = 0;
		Sword_Data.nExtra_CriticalDmg_Level = 0;
		Sword_Data.nExtra_CriticalRate_Level = 0;
		Sword_Data.nExtra_Stamina_Level = 0;
		Sword_Data.nExtra_Range_Level = 0;
	}
	
	public static void Init_Jewel_Data(){
		Jewel_Data.nJewel_Capacity_Cnt = 0;
		// A new game starts with two drops per automatic jewel drop and three jewel holes.
		Jewel_Data.nJewel_Drop_Cnt = 2;
		Jewel_Data.nJewel_Hole_Cnt = 3;
		
		Gem_Bonus.nDamage = 0;
		Gem_Bonus.nCritical_Dmg = 0;
		Gem_Bonus.fCritical_per = 0;
	}
	
	public static void Init_SKill_Data(){
		Skill_Data.nAuto_Forge_LV = 0;
		
		Skill_Data.nAuto_Hunt_LV = 0;
		Skill_Data.nAuto_Drop_Lv = 0;
		Skill_Data.nAuto_Combine_LV = 0;
		Skill_Data.nAuto_Abrasive_LV = 0;
		Skill_Data.nSword_Forge_Rate_LV = 0;
		Skill_Data.nDrop_Number_Max_LV = 0;
		Skill_Data.nRecharge_Time_LV = 0;
		Skill_Data.nCapacity_Max_LV = 0;
		Skill_Data.nGrowth_Rate_LV = 0;
		
	}
	
	// On / Off state of buffs
	public static void Init_Buff_State(){
		Skill_Buff_State.bAuto_Forge_Buff = true;
		Skill_Buff_State.bAuto_Hunt_Buff = true;
		Skill_Buff_State.bAuto_Drop_Buff = true;
		Skill_Buff_State.bAuto_Combine_Buff = true;
		Skill_Buff_State.bAuto_Abrasive_Buff = true;
	}
	
	// Init Cool time
	public static void Init_CoolTime(){
		Cool_Time.nAbrasive_AD_Bonus = 0;
		Cool_Time.nAbrasive_AD_Sec = 0;
		Cool_Time.nGold_AD_Sec = 0;
		Cool_Time.nExp_AD_Sec = 0;
		Cool_Time.nGold_Buff_Sec = 0;
		Cool_Time.nExp_Buff_Sec = 0;
		// Forge and hunt timers start from the level-0 row, while drop, combine and abrasive
		// timers start from row 1 of their tables; the tables must hold at least that many rows.
		Cool_Time.nAuto_Forge_Sec = Table_Data.m_lstSword_AutoEnchant_Time[0].fValue;
		Cool_Time.nAuto_Hunt_Sec = Table_Data.m_lstSword_AutoEnchant_Hunt[0].fValue;
		
		Cool_Time.nAuto_Drop_Sec = Table_Data.m_lstJewelSkill_Drop[1].fValue;
		Cool_Time.nAuto_Combine_Sec = Table_Data.m_lstJewelSkill_Combine[1].fValue;
		Cool_Time.nAuto_Abrasive_Sec = Table_Data.m_lstJewelSkill_Abrasive[1].fValue;
		Cool_Time.nRecharge_Sec = Table_Data.m_lstJewelSkill_Recharge[0].fValue;
		
		// The PVP cooldown starts at EQUIPMENT_PRICE seconds, which is 300, and Update_Seconds
		// counts it down.
		Cool_Time.nPVP = EQUIPMENT_PRICE;
		
		Cool_Time.nBoss_1 = 0;
		Cool_Time.nBoss_2 = 0;
		Cool_Time.nBoss_3 = 0;
		Cool_Time.nBoss_4 = 0;
		Cool_Time.nBoss_5 = 0;
	}
	
	public static void Init_Equipment_Data(){
		Equipment_Data.nHelmet_LV = 0;
		Equipment_Data.nArmor_LV = 0;
		Equipment_Data.nGloves_LV = 0;
		Equipment_Data.nBoots_LV = 0;
		Equipment_Data.nEarring_LV = 0;
		Equipment_Data.nNecklace_LV = 0;
		Equipment_Data.nRing_LV = 0;
	}
	
	public static void Init_Shop_Data(){
		Shop_Data.bAD_SKIP = false;
		
		Shop_Data.bABRESIVE_PACK_1 = false;
		Shop_Data.ABRESIVE_PACK_2 = false;
		
		Shop_Data.GOLD_PACK_1 = false;
		Shop_Data.GOLD_PACK_2 = false;
		
		Shop_Data.bJEWEL_SLOT_OPEN = false;
		Shop_Data.bJEWEL_GROWTH_3 = false;
		Shop_Data.bJEWEL_GROWTH_RATE = false;
		
		Shop_Data.bEXP_HAMMER = false;
	}
	
	public static void Init_PVP_Data(){
		PVP_Data.nWinCount = 0;
		PVP_Data.nLooseCount = 0;
	}
	
	public static void Init_Achievement_Data(){
		// Zeroes the QUEST_COUNT quest values and appends one false achievement flag per quest.
		// The flags are added rather than set, so each call grows the list by another QUEST_COUNT
		// entries.
		for(int i = 0; i < QUEST_COUNT; i++){
			Quest_List.m_arrQuestValue[i] = 0;
			Achievement_List.m_lstAchievements.Add(false);
		}
	}
	
	public static void Init_ReaderBoard(){
		ReaderBoard.Readerboard_Sword = 0;
		ReaderBoard.Readerboard_Monster = 0;
		ReaderBoard.Readerboard_Gem = 0;
		ReaderBoard.Readerboard_PVP = 0;
		ReaderBoard.Readerboard_Boss = 0;
	}
	
	public static void Init_UnLock(){
		UnLock.SwordIDX = 0;
		
		// An index of -1 means no gem of that kind yet; Get_TopLevel_Jewel adds 1, so a new game
		// yields 0.
		UnLock.DamageGem_IDX = -1;
		UnLock.CriticalDmgGem_IDX = -1;
		UnLock.CriticalRateGem_IDX = -1;
		
		UnLock.StageIDX = 0;
		UnLock.BossIDX = 0;
		UnLock.MonsterIDX = -1;
	}
	
	public static void Init_Tutorial(){
		Tutorial.bStoryDone = false;
		Tutorial.bTutorialDone = false;
		
		Tutorial.nTutorialStep = 0;
	}
	
	/*******************************************************  Set Data ********************************************************/
	
	public static void Set_SwordName_Language(){
		// Refreshes only the name, for example after the language changes, without touching the
		// other sword values.
		Sword_Value.strSwordName = Language_Data.Req_Get_Language_Name(Sword_Data.nSword_IDX, ref Language_Data.m_lstLanguageSword);
	}
	
	// 코드에서 작동할 값 세팅
	public static void Set_Sword_Value(){
		// Clamps a saved index past the end of the level table to the last row, so the lookup
		// below stays in range.
		if(Sword_Data.nSword_IDX >= Table_Data.m_lstSWORD_LEVEL.Count){
			Sword_Data.nSword_IDX = Table_Data.m_lstSWORD_LEVEL.Count -1;
		}
		
		Table_Data.SWORD_LEVEL Table = Table_Data.m_lstSWORD_LEVEL[Sword_Data.nSword_IDX];
		
		Sword_Value.nLevel = Table.nLevel;
		
		Sword_Value.strSwordName = Language_Data.Req_Get_Language_Name(Sword_Data.nSword_IDX, ref Language_Data.m_lstLanguageSword);
		Sword_Value.strSwordImg = Table.strImage;
		Sword_Value.nSword_Damage = Table.nDamage;
		Sword_Value.nSword_Critical_Dmg = Table.nCritical_Dmg;
		Sword_Value.fSword_Critical_Rate = Table.fCritical_Rate;
		Sword_Value.fSword_Stamina = Table.fStamina;
		
		// The EXP target is the next row's nEXP. At the last row there is no next row, so the
		// current row's nEXP is shown as a full bar.
		if(Sword_Data.nSword_IDX+1 < Table_Data.m_lstSWORD_LEVEL.Count){
			Sword_Value.nSword_Exp_Next = Table_Data.m_lstSWORD_LEVEL[Sword_Data.nSword_IDX+1].nEXP;			// 다음 레벨 칼에 쓰일 실제 EXP값
		}
		else{
			Sword_Value.nSword_Exp_Next = Table_Data.m_lstSWORD_LEVEL[Sword_Data.nSword_IDX].nEXP;				// 최대치를 표시해주도록...
		}
	}
	
	/// <summary>
	/// Each saved upgrade level is a direct index into its table, so each level must be lower than
	/// its table's row count. Damage and critical damage are truncated to int, and rates stay
	/// float.
	/// </summary>
	public static void Set_Sword_Increase_Value(){
		Sword_Increase_Value.nDamage = (int)Table_Data.m_lstSWORD_Increase_Attack[Sword_Data.nAttack_Level].fValue;
		Sword_Increase_Value.nCriticalDmg = (int)Table_Data.m_lstSWORD_Increase_CD[Sword_Data.nCriticalDmg_Level].fValue;
		Sword_Increase_Value.fCriticalRate = Table_Data.m_lstSWORD_Increase_CR[Sword_Data.nCriticalRate_Level].fValue;
		Sword_Increase_Value.fStamina = Table_Data.m_lstSWORD_Increase_Stamina[Sword_Data.nStamina_Level].fValue;
		Sword_Increase_Value.fRange = Table_Data.m_lstSWORD_Increase_Range[Sword_Data.nRange_Level].fValue;

		Sword_Increase_Value.nExtra_Damage = (int)Table_Data.m_lstSWORD_Extra_Attack[Sword_Data.nExtra_Attack_Level].fValue;
		Sword_Increase_Value.nExtra_CriticalDmg = (int)Table_Data.m_lstSWORD_Extra_CD[Sword_Data.nExtra_CriticalDmg_Level].fValue;
		Sword_Increase_Value.fExtra_CriticalRate = Table_Data.m_lstSWORD_Extra_CR[Sword_Data.nExtra_CriticalRate_Level].fValue;
		Sword_Increase_Value.fExtra_Stamina = Table_Data.m_lstSWORD_Extra_Stamina[Sword_Data.nExtra_Stamina_Level].fValue;
		Sword_Increase_Value.fExtra_Range = Table_Data.m_lstSWORD_Extra_Range[Sword_Data.nExtra_Range_Level].fValue;
	}
	
	/// <summary>
	/// Turns each skill level into the value from its table row. Update_Float_Seconds uses the
	/// _Time values as the reload length and upper limit of each Cool_Time timer.
	/// </summary>
	public static void Set_Skill_Increase_Value(){
		Skill_Increase_Value.nAuto_Forge_Time = Table_Data.m_lstSword_AutoEnchant_Time[Skill_Data.nAuto_Forge_LV].fValue;
		Skill_Increase_Value.nAuto_Hunt_Time = Table_Data.m_lstSword_AutoEnchant_Hunt[Skill_Data.nAuto_Hunt_LV].fValue;
		
		Skill_Increase_Value.nAuto_Drop_Time = Table_Data.m_lstJewelSkill_Drop[Skill_Data.nAuto_Drop_Lv].fValue;
		Skill_Increase_Value.nAuto_Combine_Time = Table_Data.m_lstJewelSkill_Combine[Skill_Data.nAuto_Combine_LV].fValue;
		Skill_Increase_Value.nAuto_Abrasive_Time = Table_Data.m_lstJewelSkill_Abrasive[Skill_Data.nAuto_Abrasive_LV].fValue;
		Skill_Increase_Value.nSword_Forge_Rate = Table_Data.m_lstSword_AutoEnchant_Rate[Skill_Data.nSword_Forge_Rate_LV].fValue;
		Skill_Increase_Value.nDrop_Number_Max = (int)Table_Data.m_lstJewelSkill_Number[Skill_Data.nDrop_Number_Max_LV].fValue;
		Skill_Increase_Value.nRecharge_Time = Table_Data.m_lstJewelSkill_Recharge[Skill_Data.nRecharge_Time_LV].fValue;
		Skill_Increase_Value.nCapacity_Max = (int)Table_Data.m_lstJewelSkill_Capacity[Skill_Data.nCapacity_Max_LV].fValue;
		Skill_Increase_Value.nGrowth_Rate = Table_Data.m_lstJewelSkill_Growth[Skill_Data.nGrowth_Rate_LV].fValue;
	}
	
	public static void Set_Equipment_Value(){
		// Helmet, gloves, boots and armor supply the normal stat from fValue_1 and the extra stat
		// from fValue_2.
		Equipment_Value.nDamage = (int)Table_Data.m_lstEquipment_Helmet[Equipment_Data.nHelmet_LV].fValue_1;
		Equipment_Value.nCriticalDmg = (int)Table_Data.m_lstEquipment_Gloves[Equipment_Data.nGloves_LV].fValue_1;
		Equipment_Value.fCriticalRate = Table_Data.m_lstEquipment_Boots[Equipment_Data.nBoots_LV].fValue_1;
		Equipment_Value.fStamina = Table_Data.m_lstEquipment_Armor[Equipment_Data.nArmor_LV].fValue_1;
		
		Equipment_Value.nExtra_Damage = (int)Table_Data.m_lstEquipment_Helmet[Equipment_Data.nHelmet_LV].fValue_2;
		Equipment_Value.nExtra_CriticalDmg = (int)Table_Data.m_lstEquipment_Gloves[Equipment_Data.nGloves_LV].fValue_2;
		Equipment_Value.fExtra_CriticalRate = Table_Data.m_lstEquipment_Boots[Equipment_Data.nBoots_LV].fValue_2;
		Equipment_Value.fExtra_Stamina = Table_Data.m_lstEquipment_Armor[Equipment_Data.nArmor_LV].fValue_2;
		
		// The PVP and gold values combine two items each. Each float is cut to int before adding,
		// so for example 2.7 + 3.9 gives 5 rather than 6.
		Equipment_Value.nPVP_HP = (int)Table_Data.m_lstEquipment_Necklace[Equipment_Data.nNecklace_LV].fValue_1 + (int)Table_Data.m_lstEquipment_Earring[Equipment_Data.nEarring_LV].fValue_1;
		Equipment_Value.nPVP_Damage = (int)Table_Data.m_lstEquipment_Necklace[Equipment_Data.nNecklace_LV].fValue_2 + (int)Table_Data.m_lstEquipment_Ring[Equipment_Data.nRing_LV].fValue_1;
		Equipment_Value.fGold_IncreaseRate = (int)Table_Data.m_lstEquipment_Earring[Equipment_Data.nEarring_LV].fValue_2 + (int)Table_Data.m_lstEquipment_Ring[Equipment_Data.nRing_LV].fValue_2;
	}
	
	public static void Set_Double_Gold_Buff(){
		// With AD_GOLD_BUF_TIME at 10 this gives 600 seconds of double gold, and the ad timer is
		// also set to 600; Update_Seconds counts both down.
		Cool_Time.nGold_Buff_Sec = AD_GOLD_BUF_TIME * 60;
		Cool_Time.nGold_AD_Sec = AD_TIME*60;
	}	
	
	public static void Set_Double_Exp_Buff(){
		Cool_Time.nExp_Buff_Sec = AD_EXP_BUF_TIME * 60;
		Cool_Time.nExp_AD_Sec = AD_EXP_TIME * 60;
	}
	
	/// <summary>
	/// Pays 10,000 gold plus 1,000 per earlier view: with a count of 3 the payout is 13,000 and the
	/// count becomes 4. The count stops at 100, so from then on the payout stays at 110,000.
	/// </summary>
	public static void Set_Abrasive_Get(){
		Cool_Time.nAbrasive_AD_Sec = AD_TIME*60;
		
		Update_GoldPoint(GET_GOLDBONUS + GET_GOLDBONUS_RATE*Cool_Time.nAbrasive_AD_Bonus);
		
		Cool_Time.nAbrasive_AD_Bonus++;
		
		if(Cool_Time.nAbrasive_AD_Bonus > SNS_SHARE_BONUS){
			Cool_Time.nAbrasive_AD_Bonus = SNS_SHARE_BONUS;		// 증폭치는 100이 넘어가면 그 이후로 계속 보여지도록...
		}
	}
	
	/// <summary>
	/// Indexes 0 to 4 map to nBoss_1 to nBoss_5 and load that stage's cooldown from the table; any
	/// other index changes nothing.
	/// </summary>
	public static void Set_Boss_CoolTime(int IDX){
		switch(IDX){
		case 0 :
			Cool_Time.nBoss_1 = Table_Data.m_lstBossStage[IDX].nCoolTime;
			break;
			
		case 1 :
			Cool_Time.nBoss_2 = Table_Data.m_lstBossStage[IDX].nCoolTime;
			break;
			
		case 2 :
			Cool_Time.nBoss_3 = Table_Data.m_lstBossStage[IDX].nCoolTime;
			break;
			
		case 3 :
			Cool_Time.nBoss_4 = Table_Data.m_lstBossStage[IDX].nCoolTime;
			break;
			
		case 4 :
			Cool_Time.nBoss_5 = Table_Data.m_lstBossStage[IDX].nCoolTime;
			break;
		}
	}
	
	/// <summary>
	/// With bInit true, refills hunt stamina to the sum of all five stamina sources, the same sum
	/// as Get_Stamina. Otherwise subtracts nUse and stops at 0, so 2 minus 3 leaves 0.
	/// </summary>
	public static void Set_Stamina(bool bInit, int nUse){
		if(bInit == true){
			m_fSword_Stamina_Hunt = Sword_Value.fSword_Stamina + Sword_Increase_Value.fStamina + Sword_Increase_Value.fExtra_Stamina + Equipment_Value.fStamina + Equipment_Value.fExtra_Stamina;
		}
		else{
			m_fSword_Stamina_Hunt -= nUse;
			
			if(m_fSword_Stamina_Hunt < 0){
				m_fSword_Stamina_Hunt = 0;
			}
		}
	}
	
	/******************************************************* Get Value ********************************************************/
	
	// 실 공격력 값 Return
	public static int Get_Attack_Damage(bool bCritical){
		// Damage is the sum of the sword, gem, upgrade, extra-upgrade, equipment and
		// extra-equipment values. A critical hit adds the matching sum of critical damage on top,
		// so 50 attack plus 30 critical gives 80.
		int nDamage = 0;
		
		if(bCritical == true){
			int nAttackDamage = Sword_Value.nSword_Damage + Gem_Bonus.nDamage + Sword_Increase_Value.nDamage + Sword_Increase_Value.nExtra_Damage + Equipment_Value.nDamage + Equipment_Value.nExtra_Damage;
			int nCriticalDamage = Sword_Value.nSword_Critical_Dmg + Gem_Bonus.nCritical_Dmg + Sword_Increase_Value.nCriticalDmg + Sword_Increase_Value.nExtra_CriticalDmg + Equipment_Value.nCriticalDmg + Equipment_Value.nExtra_CriticalDmg;
			
			nDamage = nAttackDamage + nCriticalDamage;
		}
		else{
			nDamage = Sword_Value.nSword_Damage + Gem_Bonus.nDamage + Sword_Increase_Value.nDamage + Sword_Increase_Value.nExtra_Damage + Equipment_Value.nDamage + Equipment_Value.nExtra_Damage;
		}
	
		return nDamage;
	}
	
	// 스테미나 값 Return
	public static float Get_Stamina(){
		float fStamina = Sword_Value.fSword_Stamina + Sword_Increase_Value.fStamina + Sword_Increase_Value.fExtra_Stamina + Equipment_Value.fStamina + Equipment_Value.fExtra_Stamina ;
		
		return fStamina;	
	}
	
	// 크리티컬 여부 Return
	public static bool Get_IsCritical(){
		// The rate is a percentage: with a total of 25, a roll between 0 and 100 falls below it
		// about a quarter of the time.
		float fCritical = Sword_Value.fSword_Critical_Rate + Gem_Bonus.fCritical_per + Sword_Increase_Value.fCriticalRate + Sword_Increase_Value.fExtra_CriticalRate + Equipment_Value.fCriticalRate + Equipment_Value.fExtra_CriticalRate;
	
		if(Random.Range(0.0f, 100.0f) < fCritical){
			return true;
		}
		
		return false;
	}
	
	// 공격 범위 Return
	public static float Get_AttackRange(){
		// Upgrade range is stored as a percentage: 30 plus 20 gives 0.5, and the range becomes 1.0
		// + 4.0 × 0.5 = 3.0.
		float fAttackRange = (Sword_Increase_Value.fRange + Sword_Increase_Value.fExtra_Range)/100.0f;
		float fRange = ATTACK_RANGE + (ATTACK_INCREASE_RANGE) * fAttackRange;
		
		return fRange;
	}
	
	// 전체 공격 데미지
	public static int Get_AttackAll_Damage(){
		
		// Adds the current sword level's base all-attack damage to the value from the attack-all
		// upgrade row chosen by AddOnDataManager.ATTACK_ALL.nUpgrade_IDX.
		int nDamage = Table_Data.m_lstSWORD_LEVEL[Sword_Data.nSword_IDX].nAttackAll_Damage + (int)Table_Data.m_lstAttackAll_Skill[AddOnDataManager.ATTACK_ALL.nUpgrade_IDX].fValue;
		
		return nDamage;
	}
	
	public static string Get_Double_Gold_AD_Time(){
		// Shows seconds as two-digit minutes and seconds, so 125 seconds reads "02:05". The three
		// methods that follow use the same format for their timers.
		string strMin = (Cool_Time.nGold_AD_Sec / 60).ToString("00");
		string strSec = (Cool_Time.nGold_AD_Sec % 60).ToString("00");
		
		return strMin + ":" + strSec;
	}
	
	public static string Get_Double_Exp_AD_Time(){
		string strMin = (Cool_Time.nExp_AD_Sec / 60).ToString("00");
		string strSec = (Cool_Time.nExp_AD_Sec % 60).ToString("00");
		
		return strMin + ":" + strSec;	
	}
	
	public static string Get_Abrasive_AD_Time(){
		string strMin = (Cool_Time.nAbrasive_AD_Sec / 60).ToString("00");
		string strSec = (Cool_Time.nAbrasive_AD_Sec % 60).ToString("00");
		
		return strMin + ":" + strSec;
	}
	
	public static string Get_PVP_Cool_Time(){
		string strMin = (Cool_Time.nPVP / 60).ToString("00");
		string strSec = (Cool_Time.nPVP % 60).ToString("00");
		
		return strMin + ":" + strSec;
	}
	
	/// <summary>
	/// Uses the same index mapping as Set_Boss_CoolTime, and returns 0 for an index outside 0 to 4.
	/// </summary>
	public static int Get_Boss_CoolTime(int IDX){
		switch(IDX){
		case 0 :
			return Cool_Time.nBoss_1;
		case 1 :
			return Cool_Time.nBoss_2;
		case 2 :
			return Cool_Time.nBoss_3;
		case 3 :
			return Cool_Time.nBoss_4;
		case 4 :
			return Cool_Time.nBoss_5;
		}
		
		return 0;
	}
	
	public static int Get_TopLevel_Jewel(){
		// Returns one more than the highest of the three gem unlock indexes. For example, -1, 2
		// and 1 give 3, and three -1 values give 0.
		int JewelIDX = DataManager.UnLock.DamageGem_IDX + 1;
		
		if(JewelIDX <= DataManager.UnLock.CriticalDmgGem_IDX){
			JewelIDX = DataManager.UnLock.CriticalDmgGem_IDX + 1;
		}
		
		if(JewelIDX <= DataManager.UnLock.CriticalRateGem_IDX){
			JewelIDX = DataManager.UnLock.CriticalRateGem_IDX + 1;
		}
		
		return JewelIDX;
	}
	
	/******************************************************* Update Value ********************************************************/
	// 칼의 EXP 업데이트
	public static bool Update_SWORD_EXP(){
		// 칼이 최대 레벨시 칼의 경험치를 표시하지 않음. 이후 칼 경험치 업데이트 되지 않도록 처리
		if(Sword_Data.nSword_IDX >= Table_Data.m_lstSWORD_LEVEL.Count - 1){
			// At the last level no EXP is added; the stored EXP is parked 100 below the target so
			// the bar shows nearly full, and false means no level-up.
			Sword_Data.nSword_EXP = Sword_Value.nSword_Exp_Next - SNS_SHARE_BONUS;
			m_cGUI_Update_Ctrl.Req_Update_GUI();
			return false;
		}
		
		// Each tap gives 1 EXP, doubled during fever and doubled again with the EXP hammer, so
		// both together give 4.
		int nRate = TOUCH_EXP;
		
		if(m_bFeverTime == true){
			nRate *= EXP_AD_BUF_RATE;
		}
		
		if(AddOnDataManager.bEXP_HAMMER == true){
			nRate *= EXP_AD_BUF_RATE;
		}
		
		Sword_Data.nSword_EXP += nRate;
		
		// 경험치가 다 찼다면 업그레이드 된 만큼 진행하고 레벨업 알림 출력
		if(Sword_Data.nSword_IDX < Table_Data.m_lstSWORD_LEVEL.Count && Sword_Data.nSword_EXP > Sword_Value.nSword_Exp_Next){
			Sword_Data.nSword_IDX++;
			Sword_Data.nSword_EXP = 0;
			
			Set_Sword_Value();
			
			m_cGUI_Update_Ctrl.Req_Update_GUI();

			// 최초 플레이어가 달성한 레벨 저장 처리
			if(UnLock.SwordIDX < Sword_Data.nSword_IDX){
				UnLock.SwordIDX = Sword_Data.nSword_IDX;
			}
			
			return true;
		}
		else{
			m_cGUI_Update_Ctrl.Req_Update_GUI();

			return false;
		}
	}
	
	/// <summary>
	/// Same flow as the tap version, but adds the given amount with no fever or hammer multiplier.
	/// One call can raise the level by one step at most.
	/// </summary>
	public static bool Update_SWORD_EXP(int nExp){
		// 칼이 최대 레벨시 칼의 경험치를 표시하지 않음. 이후 칼 경험치 업데이트 되지 않도록 처리
		if(Sword_Data.nSword_IDX >= Table_Data.m_lstSWORD_LEVEL.Count - 1){
			Sword_Data.nSword_EXP = Sword_Value.nSword_Exp_Next - SNS_SHARE_BONUS;
			m_cGUI_Update_Ctrl.Req_Update_GUI();
			return false;
		}
		
		Sword_Data.nSword_EXP += nExp;
		
		// 경험치가 다 찼다면 업그레이드 된 만큼 진행하고 레벨업 알림 출력
		if(Sword_Data.nSword_IDX < Table_Data.m_lstSWORD_LEVEL.Count && Sword_Data.nSword_EXP > Sword_Value.nSword_Exp_Next){
			Sword_Data.nSword_IDX++;
			Sword_Data.nSword_EXP = 0;
			
			Set_Sword_Value();
			
			m_cGUI_Update_Ctrl.Req_Update_GUI();

			// 최초 플레이어가 달성한 레벨 저장 처리
			if(UnLock.SwordIDX < Sword_Data.nSword_IDX){
				UnLock.SwordIDX = Sword_Data.nSword_IDX;
			}
			
			return true;
		}
		else{
			m_cGUI_Update_Ctrl.Req_Update_GUI();

			return false;
		}
	}
	
	/// <summary>
	/// Forces one level-up with EXP reset to 0; at the last row the index is clamped, so it stays
	/// at the maximum.
	/// </summary>
	public static void Update_SWORD_LEVELUP(){
		Sword_Data.nSword_IDX++;
		Sword_Data.nSword_EXP = 0;
		
		if(Sword_Data.nSword_IDX >= Table_Data.m_lstSWORD_LEVEL.Count){
			Sword_Data.nSword_IDX = Table_Data.m_lstSWORD_LEVEL.Count - 1;
		}

		Set_Sword_Value();
		
		// 최초 플레이어가 달성한 레벨 저장 처리
		if(UnLock.SwordIDX < Sword_Data.nSword_IDX){
			UnLock.SwordIDX = Sword_Data.nSword_IDX;
		}
		
		m_cGUI_Update_Ctrl.Req_Update_GUI();
	}
	
	// 광란게이지 업데이트
	public static void Update_SWORD_Fever(){
		// 광란 도중엔 게이지 증가 X
		if(m_bFeverTime == true || m_bJewelTime == true){
			return;
		}
		
		// While the EXP buff timer runs, each tap adds 2 instead of 1, so 700 is reached in 350
		// taps.
		if(Cool_Time.nExp_Buff_Sec > 0){
			Sword_Data.fSword_Fever += 2;		// 경험치 추가 버프 사용중이면 2배
		}
		else{
			Sword_Data.fSword_Fever++;
		}
		
		// 광란게이지가 700개 달성시 광란게이지 초기화하고 15초간 광란상태로 만듬.
		if(Sword_Data.fSword_Fever >= FEVER_MAX){
			m_bFeverTime = true;
			m_bJewelTime = true;
			m_fFeverTime = FEVER_TIME;
			Sword_Data.fSword_Fever = 0;
			
			FeverGem_Ctrl.instance.Req_Activate_JewelTime();
		}
		else{
			m_bFeverTime = false;
		}
	}
	
	// 골드포인트 체크하여 감소할 수 있나 확인하는 함수
	public static bool Check_GoldPoint(int Point){
		// Spending is allowed when the cost is at most the balance; zero or positive amounts
		// always pass. For example, -500 against 400 gold returns false.
		if(Point < 0 && System.Math.Abs(Point) > Point_Data.nGold_Point){
			return false;		// 골드포인트가 모자라서 사용못한다는 신호 출력
		}
		
		return true;
	}
	
	// 골드포인트 슬롯머신을 이용한 후 리턴 값을 이용해서 < 오른쪽 골드 보너스 > 추가
	// 증감소의 결과값을 반환한다.
	public static int Update_GoldBuffPoint(int Point){
		int nPoint = Point;		// 기본 들어온 값은 유지
		
		// 2배 놀러 버프 사용시 엔화 추가 2배
		
		if(Cool_Time.nGold_Buff_Sec > 0 && Point > 0){
			nPoint = Point * 2;
		}
		
		// 착용중인 방어구에 의한 골드 추가상승
		if(Equipment_Value.fGold_IncreaseRate > 0 && Point > 0){
			nPoint += (int)(nPoint * (Equipment_Value.fGold_IncreaseRate/100.0f));
		}
		
		// Only income counts toward the accumulated total, as in Update_GoldPoint.
		if(nPoint > 0){
			Point_Data.nGold_Accum_Point += nPoint;
		}
		Point_Data.nGold_Point += nPoint;
		
		// Above the cap, both the balance and the accumulated total are set to the cap.
		if(Point_Data.nGold_Point > GOLD_ABRA_LIMIT){
			Point_Data.nGold_Point = GOLD_ABRA_LIMIT;
			Point_Data.nGold_Accum_Point = GOLD_ABRA_LIMIT;
		}
		
		m_cGUI_Update_Ctrl.Req_Update_GUI();
		
		return nPoint;
	}
	
	// 골드포인트 표시값 업데이트
	// 증감소의 결과값을 반환한다.
	public static int Update_GoldPoint(int Point){
		// A spend larger than the balance changes nothing and returns 0. Otherwise the spend is
		// reported to analytics, and income is added to the lifetime total.
		if(Point < 0){
			if(-Point > Point_Data.nGold_Point){
				return 0;		// 골드포인트가 모자라서 사용못한다는 신호 출력
			}
			
			AdbrixManager.Instance.Report_Use_Gold(Point);	// 골드 사용 처리 보고
		}
		else{
			Point_Data.nGold_Accum_Point += Point;
		}
		
		Point_Data.nGold_Point += Point;
		
		if(Point_Data.nGold_Point > GOLD_ABRA_LIMIT){
			Point_Data.nGold_Point = GOLD_ABRA_LIMIT;
			Point_Data.nGold_Accum_Point = GOLD_ABRA_LIMIT;
		}
		
		m_cGUI_Update_Ctrl.Req_Update_GUI();
		
		// Returns the amount as passed in, so a caller can tell a refused spend (0) from an
		// applied one.
		return Point;
	}
	
	// 연마석포인트 체크하여 감소할 수 있나 확인하는 함수
	public static bool Check_AbrasivePoint(int Point){
		// Same rule as Check_GoldPoint, applied to the abrasive balance.
		if(Point < 0 && System.Math.Abs(Point) > Point_Data.nAbrasive_Point){
			return false;		// 연마석포인트가 모자라서 사용못한다는 신호 출력
		}
		
		return true;
	}
	
	
	// 연마석포인트 업데이트
	public static void Update_AbrasivePoint(int Point){
		if(Point < 0){
			AdbrixManager.Instance.Report_Use_Abresive(Point);	// 연마석 사용 처리 보고
		}
		else{
			Point_Data.nAbrasive_Accum_Point += Point;
		}

		Point_Data.nAbrasive_Point += Point;

		if(Point_Data.nAbrasive_Point > GOLD_ABRA_LIMIT){
			Point_Data.nAbrasive_Point = GOLD_ABRA_LIMIT;
			Point_Data.nAbrasive_Accum_Point = GOLD_ABRA_LIMIT;
		}
		
		m_cGUI_Update_Ctrl.Req_Update_GUI();
	}
	
	
	// PVP 결과에 따른 값 업데이트
	public static void Update_PVP_Data(bool bWin){
		
		if(bWin){
			PVP_Data.nWinCount++;
		}
		else{
			PVP_Data.nLooseCount++;
		}
	}
	
	// GUI 업데이트
	public static void Update_GUI(){
		m_cGUI_Update_Ctrl.Req_Update_GUI();
	}
	
	// 버프 및 광고보기 Seconds
	public static void Update_Seconds(){
		// Quest 값 업데이트
		Quest_List.m_arrQuestValue[12]++;
		Quest_List.m_arrQuestValue[13]++;
		Quest_List.m_arrQuestValue[14]++;
		
		GooglePlayManager.instance.Req_Update_Achievement();
		
		// 버프 및 광고보기 Seconds 카운트
		if(Cool_Time.nGold_Buff_Sec > 0){
			Cool_Time.nGold_Buff_Sec--;
			
			if(Cool_Time.nGold_Buff_Sec <= 0){
				Cool_Time.nGold_Buff_Sec = 0;
			}
		}
		
		if(Cool_Time.nExp_Buff_Sec > 0){
			Cool_Time.nExp_Buff_Sec--;
			
			if(Cool_Time.nExp_Buff_Sec <= 0){
				Cool_Time.nExp_Buff_Sec = 0;
			}
		}
		
		if(Cool_Time.nGold_AD_Sec > 0){
			Cool_Time.nGold_AD_Sec--;
			
			if(Cool_Time.nGold_AD_Sec <= 0){
				Cool_Time.nGold_AD_Sec = 0;
			}
		}
		
		if(Cool_Time.nExp_AD_Sec > 0){
			Cool_Time.nExp_AD_Sec--;
			
			if(Cool_Time.nExp_AD_Sec <= 0){
				Cool_Time.nExp_AD_Sec = 0;
			}
		}
		
		if(Cool_Time.nAbrasive_AD_Sec > 0){
			Cool_Time.nAbrasive_AD_Sec--;
			
			if(Cool_Time.nAbrasive_AD_Sec <= 0){
				Cool_Time.nAbrasive_AD_Sec = 0;
			}
		}
		
		if(Cool_Time.nBoss_1 > 0){
			Cool_Time.nBoss_1--;

			if(Cool_Time.nBoss_1 <= 0){
				Cool_Time.nBoss_1 = 0;
			}
		}
		
		if(Cool_Time.nBoss_2 > 0){
			Cool_Time.nBoss_2--;

			if(Cool_Time.nBoss_2 <= 0){
				Cool_Time.nBoss_2 = 0;
			}
		}
		
		if(Cool_Time.nBoss_3 > 0){
			Cool_Time.nBoss_3--;

			if(Cool_Time.nBoss_3 <= 0){
				Cool_Time.nBoss_3 = 0;
			}
		}
		
		if(Cool_Time.nBoss_4 > 0){
			Cool_Time.nBoss_4--;

			if(Cool_Time.nBoss_4 <= 0){
				Cool_Time.nBoss_4 = 0;
			}
		}
		
		if(Cool_Time.nBoss_5 > 0){
			Cool_Time.nBoss_5--;

			if(Cool_Time.nBoss_5 <= 0){
				Cool_Time.nBoss_5 = 0;
			}
		}
		
		if(Cool_Time.nPVP > 0){
			Cool_Time.nPVP--;
			
			if(Cool_Time.nPVP <= 0){
				Cool_Time.nPVP = 0;
			}
		}
	}
	
	// 스킬 온오프 기능에 만들어진 스킬 시간 등 업데이트
	public static void Update_Float_Seconds(){
		// Nothing here runs until the tutorial is done, so skill timers and the fever gauge stay
		// frozen before then.
		if(Tutorial.bTutorialDone == false){
			return;
		}
		
		// Each call removes 0.1 seconds from the timer and stops at 0. If the skill's time was
		// lowered, for example by an upgrade, a larger timer is pulled down to the new limit. The
		// next four timers follow the same rule.
		if(Skill_Buff_State.bAuto_Forge_Buff && Skill_Increase_Value.nAuto_Forge_Time > 0){
			Cool_Time.nAuto_Forge_Sec -= 0.1f;
			
			if(Cool_Time.nAuto_Forge_Sec <= 0){
				Cool_Time.nAuto_Forge_Sec = 0.0f;
			}
			else{
				if(Cool_Time.nAuto_Forge_Sec > Skill_Increase_Value.nAuto_Forge_Time){
					Cool_Time.nAuto_Forge_Sec = Skill_Increase_Value.nAuto_Forge_Time;
				}
			}
		}
	
		if(Skill_Buff_State.bAuto_Hunt_Buff && Skill_Increase_Value.nAuto_Hunt_Time > 0){
			Cool_Time.nAuto_Hunt_Sec -= 0.1f;
			
			if(Cool_Time.nAuto_Hunt_Sec <= 0){
				Cool_Time.nAuto_Hunt_Sec = 0.0f;
			}
			else{
				if(Cool_Time.nAuto_Hunt_Sec > Skill_Increase_Value.nAuto_Hunt_Time){
					Cool_Time.nAuto_Hunt_Sec = Skill_Increase_Value.nAuto_Hunt_Time;
				}
			}
		}

		if(Skill_Buff_State.bAuto_Drop_Buff && Skill_Increase_Value.nAuto_Drop_Time > 0){
			Cool_Time.nAuto_Drop_Sec -= 0.1f;
			
			if(Cool_Time.nAuto_Drop_Sec <= 0){
				Cool_Time.nAuto_Drop_Sec = 0.0f;
			}
			else{
				if(Cool_Time.nAuto_Drop_Sec > Skill_Increase_Value.nAuto_Drop_Time){
					Cool_Time.nAuto_Drop_Sec = Skill_Increase_Value.nAuto_Drop_Time;
				}
			}
		}
		
		if(Skill_Buff_State.bAuto_Combine_Buff && Skill_Increase_Value.nAuto_Combine_Time > 0){
			Cool_Time.nAuto_Combine_Sec -= 0.1f;
			
			if(Cool_Time.nAuto_Combine_Sec <= 0){
				Cool_Time.nAuto_Combine_Sec = 0.0f;
			}
			else{
				if(Cool_Time.nAuto_Combine_Sec > Skill_Increase_Value.nAuto_Combine_Time){
					Cool_Time.nAuto_Combine_Sec = Skill_Increase_Value.nAuto_Combine_Time;
				}
			}
		}
		
		if(Skill_Buff_State.bAuto_Abrasive_Buff && Skill_Increase_Value.nAuto_Abrasive_Time > 0){
			
			Cool_Time.nAuto_Abrasive_Sec -= 0.1f;
			
			// Unlike the other timers, the abrasive timer reloads itself when it runs out and
			// grants AUTO_ABRASIVE_CNT abrasive.
			if(Cool_Time.nAuto_Abrasive_Sec <= 0){
				Cool_Time.nAuto_Abrasive_Sec = Skill_Increase_Value.nAuto_Abrasive_Time;
			
				// 자동 연마 처리
				Update_AbrasivePoint(AUTO_ABRASIVE_CNT);				
				
				// The floating "+2" label appears only on the two upgrade screens.
				if(m_nGameState == GAME_STATE.SWORD_UPGRADE || m_nGameState == GAME_STATE.GEM_UPGRADE){
					EffectManager.instance.Req_Create_GUI_Effect_POS_Label(EffectManager.GUI_EFFECT.GET_AUTO_ABRASIVE, new Vector3(-481f, 31f, 0), "+" + AUTO_ABRASIVE_CNT, true);
				}
			}
			else{
				if(Cool_Time.nAuto_Abrasive_Sec > Skill_Increase_Value.nAuto_Abrasive_Time){
					Cool_Time.nAuto_Abrasive_Sec = Skill_Increase_Value.nAuto_Abrasive_Time;
				}
			}
		}
		
		// The recharge timer has no on/off switch and runs whenever the skill's time is above 0.
		if(Skill_Increase_Value.nRecharge_Time > 0){
			Cool_Time.nRecharge_Sec -= 0.1f;
			
			if(Cool_Time.nRecharge_Sec <= 0){
				Cool_Time.nRecharge_Sec = 0.0f;
			}
			else{
				if(Cool_Time.nRecharge_Sec > Skill_Increase_Value.nRecharge_Time){
					Cool_Time.nRecharge_Sec = Skill_Increase_Value.nRecharge_Time;
				}
			}
		}
		
		// 광란게이지 및 광란입장 15초 카운팅.
		if(m_bFeverTime == false && Sword_Data.fSword_Fever > 0){
			Sword_Data.fSword_Fever -= 0.1f;
			
			if(Sword_Data.fSword_Fever <= 0){
				Sword_Data.fSword_Fever = 0.0f;
			}
		}
		else if(m_bJewelTime == false && m_fFeverTime > 0){
			m_fFeverTime -= 0.1f;
			
			if(m_fFeverTime <= 0){
				m_bFeverTime = false;
				m_fFeverTime = 0;
				
				Update_GUI();
				EffectManager.instance.Req_Fever_Effect();
			}
		}
	}
	
	// hex -> unity color
	public static Color hexToColor (string hex, bool bAlpha = true) {

		// Accepts strings with or without "0x" or "#", such as "#FF8000", which gives red 255,
		// green 128, blue 0.
		hex = hex.Replace ("0x", "");
		hex = hex.Replace ("#", "");
		byte a = 255;
		byte r = byte.Parse(hex.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4,2), System.Globalization.NumberStyles.HexNumber);
		
		// An alpha pair is read only from an 8-digit string with bAlpha true; otherwise alpha
		// stays 255.
		if(hex.Length == 8 && bAlpha == true){
			a = byte.Parse(hex.Substring(6,2), System.Globalization.NumberStyles.HexNumber);	
		}
		
		return new Color32(r,g,b,a);
	}
}
