using UnityEngine;
using System.Collections.Generic;
using Enum;

public static partial class DataManager{
	public enum GAME_STATE{
		TITLE,
		SWORD_VIEW,
		SWORD_UPGRADE,
		GEM_UPGRADE,
		PVP,
		HUNT,
		BOSS_1,
		BOSS_2,
		BOSS_3,
		BOSS_4,
		BOSS_5
	}
	
	
	/************************ 연마석 버프 관련 *******************************
	nX_Buff_Sec			->	버프 사용시 < 버프시간에 해당하는 Sec 꺼내오고 버프시간 다 되면 Sec = 0 >
	nX_AD_Sec			->	ABvertise = AD, 광고보기 사용시 < nAD_Sec에 버프사용시 시간만큼 꺼내오고 nX_Buff_Sec에 또 AD_Sec값 넣어준 후 AD = 0 초기화 하면서 버프시간만큼 추가됨>
	
  COOL_TIME
	*************************************************************************/
	[System.Serializable]
	public struct COOL_TIME{
		/// <summary>
		/// All *_Sec int fields are whole seconds counted down by Update_Seconds; the float fields
		/// fall by 0.1 per Update_Float_Seconds tick.
		/// </summary>
		public int nAbrasive_AD_Sec;		// 광고보고 획득한 연마석 표시해주기 <누적 X>
		public int nGold_AD_Sec;			// 광고보기 사용시 적용시간 <누적 O>
		public int nExp_AD_Sec;				// 광고보기 사용시 적용시간 <누적 O>
		public int nGold_Buff_Sec;			// 놀러왔어 버프 구매 사용시 적용시간
		public int nExp_Buff_Sec;			// 놀러왔어 버프 구매 사용시 적용시간
		
		/// <summary>
		/// Despite the n prefix these are float seconds, lowered in 0.1 s steps and capped by the
		/// matching SKILL_INCRESE_VALUE interval.
		/// </summary>
		public float nAuto_Forge_Sec;			// 제련 스킬이 사용되기까지의 Sec
		public float nAuto_Hunt_Sec;			// 몬스터 사냥 스킬이 사용되기까지의 Sec
		
		public float nAuto_Drop_Sec;		// 보석(연마석) 획득 스킬 사용되기까지의 Sec
		public float nAuto_Combine_Sec;		// 보석 조힙 스킬 사용되기까지의 Sec
		public float nAuto_Abrasive_Sec;	// 보석 연마 스킬 사용되기까지의 Sec
		public float nRecharge_Sec;			// 보석 생성 스킬 사용되기까지의 Sec
		
		public int nBoss_1;					// 보스 1 구역 쿨타임
		public int nBoss_2;					// 보스 2 구역 쿨타임
		public int nBoss_3;					// 보스 3 구역 쿨타임
		public int nBoss_4;					// 보스 4 구역 쿨타임
		public int nBoss_5;					// 보스 5 구역 쿨타임
		
		/// <summary>
		/// Starts at EQUIPMENT_PRICE seconds after initialisation and counts down like the boss
		/// timers.
		/// </summary>
		public int nPVP;					// PVP 장비 개선 쿨타임
		/// <summary>
		/// Raises each ad gold reward and is capped at SNS_SHARE_BONUS.
		/// </summary>
		public int nAbrasive_AD_Bonus;		// 광고보기, Share 횟수
	}
	
	/*************************** 장비 관련 *******************************
	 PVP에서 쓰일 데이터
	*******************************************************/
	[System.Serializable]
	public struct EQUIPMENT_DATA{
		public int nHelmet_LV;		// 헬멧
		public int nArmor_LV;		// 갑옷
		public int nGloves_LV;		// 장갑
		public int nBoots_LV;		// 부츠
		
		public int nNecklace_LV;	// 목걸이
		public int nEarring_LV;		// 귀걸이
		public int nRing_LV;		// 반지
	}
	
	public struct EQUIPMENT_VALUE{
		// 실제 장비 수치 값
		public int nDamage; 		// 헬멧 -> 몬스터 10마리 사냥시 10%씩 공격력 추가상승
		public int nCriticalDmg;	// 장갑 -> 몬스터 10마리 사냥시 10%씩 크리티컬 공격력 추가상승
		public float fCriticalRate;	// 부츠 -> 몬스터 10마리 사냥시 10%씩 크리티컬 발동율 추가상승
		public float fStamina;		// 갑옷 -> 몬스터 10마리 사냥시 스테미나가 멤버 수 기준으로 10%씩 추가상승
		
		public int nExtra_Damage; 			// 헬멧 -> 감수 몬스터 10마리 잡을 시마다 10%씩 캐시 공격력 추가상승
		public int nExtra_CriticalDmg;		// 장갑 -> 감수 몬스터 10마리 잡을 시마다 10%씩 캐시 크리티컬 공격력 추가상승
		public float fExtra_CriticalRate;	// 부츠 -> 감수 몬스터 10마리 잡을 시마다 10%씩 캐시 크리티컬 발동율 추가상승
		public float fExtra_Stamina;		// 갑옷 -> 감수 몬스터 10마리 잡을 시마다 스테미나가 멤버 수 기준으로 10%씩 추가상승
		
		public int nPVP_HP; 				// 목걸이 + 귀걸이
		public int nPVP_Damage;				// 목걸이 + 반지
		
		// 획득 골드양에 대한 처리
		public float fGold_IncreaseRate;			// 귀걸이 + 반지
	}
	
	/*************************** 보석 구매 관련 ******************************
	 인게임에서 장착중인 보석 타입체크와 포지션을 갖는 구조체
	*******************************************************/
	public struct GEM_BONUS{
		public int nDamage;					// 공격력
		public int nCritical_Dmg;			// 크리티컬 공격력
		public float fCritical_per;			// 크리티컬 확률
	}
	
	
	// 보석 가지고 있는 자료구조
	[System.Serializable]
	public struct JEWEL_DATA{
		public int nJewel_Capacity_Cnt;			// 폼에 보유중인 보석들의 총 개수
		public int nJewel_Drop_Cnt;				// 자동보석획득시 획득 가능 개수
		public int nJewel_Hole_Cnt;				// 우측 보석 홀 개수
	}
	
	[System.Serializable]
	public struct JEWEL_LIST{
		public List<JEWEL_OBJECT> m_lstJewelObjects;		// 인벤토리 뷰에 보유중인 보석들 리스트
	}
	
	// 보유중인 보석 하나의 정보
	[System.Serializable]
	public struct JEWEL_OBJECT{
		public GEM_KIND m_nKind;			// 보석 종류
		public int m_nLevel;				// 보석 레벨
		public bool m_bEquiped;				// 장착 여부
		public int m_nEquiped_IDX;			// 장착된 홀 인덱스
		public float m_fEquiped_Bonus;		// 장착시 보너스 값
	}
	
	/*************************** 칼 레벨업 관련 *******************************
	멤버변수<SWORD_IDX>는 칼의 종류인데 제일 처음 시작은 1이다. 넣어줄 때는 -1해서 가지고 있을 것!!
	멤버변수<SWORD_EXP>는 칼의 경험치로써, 50 -> 4000으로 강화할 때마다 추가되어지는데 칼 THISP구조에 이미 EXP 컬럼이 존재하니 편하게 쓰자.
	멤버변수<fSword_Fever>는 터치되면 수시로 추가되어지는데 해당 수치가 700이 되면
	0으로 초기화 되면서 광란 상태로 들어감.
	
	SWORD_DATA
	*******************************************************/
	
	// 기본적인 게임 정보 저장
	[System.Serializable]
	public struct POINT_DATA{
		/// <summary>
		/// Capped at GOLD_ABRA_LIMIT on every gain; the accumulated totals count only gains and are
		/// clamped with them.
		/// </summary>
		public int nGold_Point;				// 골드포인트 - ItemPoint 변수로 처리
		public int nAbrasive_Point;			// 연마석포인트 - ItemPoint 변수로 처리
		public int nGold_Accum_Point;		// 골드포인트 누적 - ItemPoint 변수로 처리
		public int nAbrasive_Accum_Point;	// 연마석포인트 누적 - ItemPoint 변수로 처리
	}
	
	[System.Serializable]
	public struct SKILL_BUFF{
		public bool bAuto_Forge_Buff;		// 자동제련 스킬 On/Off 체크
		public bool bAuto_Hunt_Buff;		// 보석광석발견 스킬 On/Off 체크
		public bool bAuto_Drop_Buff;		// 보석획득 스킬 On/Off 체크
		public bool bAuto_Combine_Buff;		// 보석조합 스킬 On/Off 체크
		public bool bAuto_Abrasive_Buff;	// 보석연마 스킬 On/Off 체크
	}
	
	[System.Serializable]
	public struct SWORD_DATA{
		/// <summary>
		/// Index into the sword level table; clamped to its last row wherever the sword values are
		/// set.
		/// </summary>
		public int nSword_IDX;			// 현재 칼의 인덱스
		public int nSword_EXP;			// 행동유형에 따른 경험치
		/// <summary>
		/// Float because it rises by whole taps but drains by 0.1 per tick while fever is off.
		/// </summary>
		public float fSword_Fever;			// 광란 게이지

		public int nAttack_Level;			// 공격력 강화 레벨
		public int nCriticalDmg_Level;		// 크리티컬 추가 강화 레벨
		public int nCriticalRate_Level;		// 크리티컬 강화 레벨
		public int nStamina_Level;			// 체력 강화 레벨
		public int nRange_Level;			// 공격범위 강화 레벨

		public int nExtra_Attack_Level;			// 캐시 공격력 강화 레벨
		public int nExtra_CriticalDmg_Level;	// 캐시 크리티컬 추가 강화 레벨
		public int nExtra_CriticalRate_Level;	// 캐시 크리티컬 강화 레벨
		public int nExtra_Stamina_Level;		// 캐시 체력 강화 레벨
		public int nExtra_Range_Level;			// 캐시 공격범위 강화 레벨
	}
	
	[System.Serializable]
	public struct SKILL_DATA{
		public int nAuto_Forge_LV;			// 보유중인 자동제련 스킬 레벨
		public int nAuto_Hunt_LV;			// 보유중인 몬스터 사냥 스킬 레벨
		
		public int nAuto_Drop_Lv;			// 자동보석획득 스킬 보유레벨
		public int nAuto_Combine_LV;		// 보석조합 스킬 보유레벨
		public int nAuto_Abrasive_LV;		// 보석연마 스킬 보유레벨
		public int nSword_Forge_Rate_LV;	// 검극제련/검강제련/검영제련 확률 증가 스킬 보유레벨
		public int nDrop_Number_Max_LV;		// 획득할 수 있는 보석 개수 증가 스킬 보유레벨
		public int nRecharge_Time_LV;		// 보석생성 소모되어지는 시간 감소 스킬 보유레벨
		public int nCapacity_Max_LV;		// 보유할 수 있는 보석 총 개수 증가 스킬 보유레벨
		public int nGrowth_Rate_LV;			// 보석조합 성공 확률 증가 스킬 보유레벨
	}
	
	/*********************** 전체적인 수치값 적용에 쓰일 구조체 ********************
	아래의 SWORD_INCREASE_VALUE, SKILL_INCRESE_VALUE 와 강화한 애드온 데이터들은 나중에 게임 개선시 실제 적용되어진 데이터를 확인하여
	처리하면 기획이 잘못되었을 때 수정하기 더 쉽다. 그래서 메모리에만 갖고 있고 인게임 실제 값 연산시에만 이 값들을 연산하고 초기화 하도록 한다.
	
	SWORD_INCRESE_VALUE
	*************************************************************************/
	public struct SWORD_INCRESE_VALUE{
		public int nDamage;			// 칼 강화 수치를 읽어서 실제 연상할 공격력의 수치
		public int nCriticalDmg;	// 칼 강화 수치를 읽어서 실제 연상할 크리티컬 수치
		public float fCriticalRate;	// 칼 강화 수치를 읽어서 실제 연상할 크리티컬 발동확률
		public float fStamina;		// 칼 강화 수치를 읽어서 실제 연상할 체력수치
		public float fRange;			// 칼 강화 수치를 읽어서 실제 연상할 공격 사거리 값
		
		public int nExtra_Damage;			// 캐시 칼 강화 수치를 읽어서 실제 연상할 공격력의 수치
		public int nExtra_CriticalDmg;		// 캐시 칼 강화 수치를 읽어서 실제 연상할 크리티컬 수치
		public float fExtra_CriticalRate;	// 캐시 칼 강화 수치를 읽어서 실제 연상할 크리티컬 발동확률
		public float fExtra_Stamina;		// 캐시 칼 강화 수치를 읽어서 실제 연상할 체력수치
		public float fExtra_Range;			// 캐시 칼 강화 수치를 읽어서 실제 연상할 공격 사거리 값
	}
	
	public struct SKILL_INCRESE_VALUE{
		/// <summary>
		/// Despite the n prefix and comments these hold table values used as countdown intervals in
		/// seconds; 0 or less turns the timer off.
		/// </summary>
		public float nAuto_Forge_Time;			// 자동제련의 성공 확률
		public float nAuto_Hunt_Time;			// 몬스터 자동사냥 성공 확률
		
		public float nAuto_Drop_Time;		// 자동보석획득 횟수
		public float nAuto_Combine_Time;		// 자동보석조합 횟수
		public float nAuto_Abrasive_Time;		// 자동보석연마 횟수
		public float nSword_Forge_Rate;		// 검격제련/검강제련/검영제련 확률 증가 값
		public int nDrop_Number_Max;		// 보석 획득 수 증가 값
		public float nRecharge_Time;		// 보석생성 감소 시간 증가 값
		public int nCapacity_Max;			// 보석 보유 수 증가 값
		public float nGrowth_Rate;			// 보석조합 성공 확률 증가 값
	}
	
	/******************** 코드에서 실제 사용될 수치 값 세팅 ************************
	UI에서 예쁘게 표시해주기 적당하도록 변수처리를 하고 최종적으로 이 변수들을 사용
	
	SWORD_VALUE
	*************************************************************************/
	public struct SWORD_VALUE{
		/// <summary>
		/// Taken from the level table row, so it can differ from nSword_IDX + 1.
		/// </summary>
		public int nLevel;					// 설정된 칼의 레벨		- 1 ~
		public string strSwordName;			// 설정된 칼의 이름
		public string strSwordImg;
		public int nSword_Damage;			// 칼 공격력
		public float fSword_Stamina;			// 칼 체력 - 시간
		public int nSword_Critical_Dmg;		// 칼 크리티컬 공격력
		public float fSword_Critical_Rate;		// 칼 크리티컬 공격 확률
		/// <summary>
		/// At the last level this is the current row's EXP rather than a next threshold.
		/// </summary>
		public int nSword_Exp_Next;			// 칼 다음 레벨업 필요 경험치
	}

	// 튜토리얼 관리
	[System.Serializable]
	public struct TUTORIAL{
		public bool bStoryDone;				// 스토리 끝나고 튜토리얼 화면으로 이동했으면 이체크를 true로 변경.
		/// <summary>
		/// While false, Update_Float_Seconds returns at once, so no skill timer or fever countdown
		/// advances.
		/// </summary>
		public bool bTutorialDone;			// 스토리가 끝나고 Set_TutorialStep(1) 통해 튜토리얼이 진행될 때 / 그리고 DataManager.Update_Float_Seconds() 함수가 수행됨.
		
		public int nTutorialStep;			// 진행된 튜토리얼 단계
	}
	
    /*************************** 보유 캐릭터 및 UI 업데이트 관련 *************************
     보유중인 칼 종류나 몬스터 보석 등에 대하여 관리
     최초 설치시 None인 상태로 들어가고 다음에 어떤 칼, 어떤 몬스터가 나왔는지는 GUI_Update_Ctrl.cs의 Update_Update_GameData()
     함수에서 체크
     
     UNLOCK
     *************************************************************************/
	[System.Serializable]
	public struct READER_BOARD{
		public int Readerboard_PVP;
		
		public int Readerboard_Sword;
		public int Readerboard_Gem;
		
		public int Readerboard_Monster;
		public int Readerboard_Boss;
	}

	[System.Serializable]
	public struct ACHIEVEMENT_LIST{
		public List<bool> m_lstAchievements;		// 달성한 업적들
	}
	
	
	[System.Serializable]
	public struct QUEST_LIST{
		public int[] m_arrQuestValue;
	}

	[System.Serializable]
	public struct SETUP_DATA{
		public bool bSound;			// 효과음 사용 체크
		public bool bMusic;			// 배경음 사용 체크
		
		public bool bCouponDone;		// 쿠폰번호는 한번만 입력가능 체크
	}
	
	/*************************** 상점 구매 관련 ******************************
	광고제거 등 구매 아이템에 대한 성공 체크 및 실패 체크
	
	SHOP_DATA
	*******************************************************/
	
	[System.Serializable]
	public struct SHOP_DATA{
		public bool bAD_SKIP;				// < 광고 제거 > 구매
		public bool bABRESIVE_PACK_1;		// < 연마석 팩 1 > 구매
		public bool ABRESIVE_PACK_2;		// < 연마석 팩 2 > 구매
		public bool GOLD_PACK_1;			// < 골드 팩 1 > 구매
		public bool GOLD_PACK_2;			// < 골드 팩 2 > 구매
		public bool bJEWEL_SLOT_OPEN;		// < 보석 슬롯 오픈 > 구매
		public bool bJEWEL_GROWTH_3;		// < 보석 성장 +3 > 구매
		public bool bJEWEL_GROWTH_RATE;		// < 보석 등급 +10% > 구매
		public bool bEXP_HAMMER;			// < 경험치 증가 해머 > 구매
	}
	
	[System.Serializable]
	public struct PVP_DATA{
		public int nWinCount;		// PVP 승리 횟수
		public int nLooseCount;		// PVP 패배 횟수
	}
	
	// 최초 플레이 선물 관리
	[System.Serializable]
	public struct UNLOCK{
		public int StageIDX;		// 하루 영웅 달성 단계
		public int BossIDX;			// 보스탐험 달성 단계
		
		public int SwordIDX;
		/// <summary>
		/// Starts at -1, meaning no monster unlocked yet.
		/// </summary>
		public int MonsterIDX;
		
		/// <summary>
		/// -1 means none held; Get_TopLevel_Jewel adds 1 to these.
		/// </summary>
		public int DamageGem_IDX;			// 보유중인 공격력 보석 가장 높은 레벨 IDX -1
		public int CriticalDmgGem_IDX; 		// 보유중인 크리티컬 공격력 보석 가장 높은 레벨 IDX -1
		public int CriticalRateGem_IDX; 	// 보유중인 크리티컬율 보석 가장 높은 레벨 IDX -1
	}
}
