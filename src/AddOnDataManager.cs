/*
 * Holds game-wide add-on state in static fields: shop flags, a hunt attack setting, review and
 * share flags, serializable wrapper structs around lists, purchase timers, attack-all and
 * tutorial-window progress, and a language. Init_GameData resets all of it to defaults. It calls
 * the five Init helpers, then clears the remaining flags, gives each wrapper a new empty list and
 * reads the device language. Until Init_GameData runs, the wrapper lists are null.
 */
using UnityEngine;
using System;
using ServerInfo;
using System.Collections.Generic;
using UnityEngine.UI;
public static class AddOnDataManager
{	
	//제공하는 추가되어야 할 데이터
	
	
	public static bool bJEWEL_SLOT_OPEN;
	public static bool bJEWEL_GROWTH_3;
	public static bool bJEWEL_GROWTH_RATE;
	public static bool bEXP_HAMMER;
	public static bool bGOLD_HAMMER;
	
	public static int nHUNT_ATTACK;
	public static bool bHUNT_ATTACK_ON;
	
	public static bool bREVIEW;
	public static bool bSNS_SHARE;

	/// <summary>
	/// Assigning USED_COUPON.m_lstCouponUsed updates the static struct in place. Copying
	/// USED_COUPON into a local copies the struct, but both copies still share the same list.
	/// </summary>
	public static COUPON_LIST USED_COUPON;
	[Serializable]
	public struct COUPON_LIST
	{ 
		public List<int> m_lstCouponUsed;
	}
	public static REWARD_LIST GET_REWARD;
	[Serializable]
	public struct REWARD_LIST
	{ 
		public List<string> m_lstGetReward;
	}
	public static SALE_LIST POP_SALE;
	[Serializable]
	public struct SALE_LIST
	{ 
		public List<string> m_lstSaleWnd;
	}
	public static NOTICE_LIST WND_NOTICE;
	[Serializable]
	public struct NOTICE_LIST
	{ 
		public List<int> m_lstNoticeWnd;
	}




	public static PURCHASE_TIME PURCHASE_TIMER;
	[Serializable]
	public struct PURCHASE_TIME
	{
		public int Sec_Sword_Upgrade;
		public int Sec_Slot_Copy;
		public int Sec_Abrasive_1;
		public int Sec_Abrasive_2;
		public int Sec_Abrasive_3;
		public int Sec_Abrasive_4;
		public int Sec_Abrasive_5;
		public int Sec_Abrasive_6;
		public int Sec_Abrasive_7;
		public int Sec_Sale_1;

	}


	public static ATTACK_ALL_INFO ATTACK_ALL;
	[Serializable]
	public struct ATTACK_ALL_INFO
	{
		public int nUpgrade_IDX;
		public bool bPurchased;
	}

	/// <summary>
	/// Init_튜토리얼 관련 초기화.
	/// </summary>
	public static TUTORIALWND_INFO TUTORIAL_WND;
	[Serializable]
	public struct TUTORIALWND_INFO
	{ 
		public int nWnd_IDX;
		public bool bFirstReward;
	}

	public static SystemLanguage nLANGUAGE;
	/// <summary>
	/// Inits the game data.
	/// </summary>
	public static void Init_GameData()
	{
		// Each helper resets one group and can be called alone to reset just that group.
		// Init_GameData then sets the flags, lists and language that no helper touches.
		Init_Shop_Data();
		Init_Skill_Data();
		Init_PurchaseTime_Data();
		Init_AttackAll_Data();
		Init_Turorial_Wnd_Data();

		bREVIEW = false;
		bSNS_SHARE = false;
		// New lists replace the old ones, so any reference held elsewhere to an old list keeps its
		// entries and no longer reflects this state.
		USED_COUPON.m_lstCouponUsed = new List<int>();
		GET_REWARD.m_lstGetReward = new List<string> ();
		POP_SALE.m_lstSaleWnd = new List<string> ();
		WND_NOTICE.m_lstNoticeWnd = new List<int> ();

		// The language is captured from the device at reset time; a loaded save replaces it.
		nLANGUAGE = Application.systemLanguage;


	}

	public static void Init_Shop_Data()
	{
		bJEWEL_SLOT_OPEN = false;
		bJEWEL_GROWTH_3 = false;
		bJEWEL_GROWTH_RATE = false;
		bEXP_HAMMER = false;
		bGOLD_HAMMER = false;
	}
	
	
	public static void Init_Skill_Data()
	{
		bHUNT_ATTACK_ON = false;
		nHUNT_ATTACK = 0;
	}
	
	public static void Init_PurchaseTime_Data()
	{
		PURCHASE_TIMER.Sec_Sword_Upgrade = 0;
		PURCHASE_TIMER.Sec_Slot_Copy = 0;
		PURCHASE_TIMER.Sec_Abrasive_1 = 0;
		PURCHASE_TIMER.Sec_Abrasive_2 = 0;
		PURCHASE_TIMER.Sec_Abrasive_3 = 0;
		PURCHASE_TIMER.Sec_Abrasive_4 = 0;
		PURCHASE_TIMER.Sec_Abrasive_5 = 0;
		PURCHASE_TIMER.Sec_Abrasive_6 = 0;
		PURCHASE_TIMER.Sec_Abrasive_7 = 0;
		PURCHASE_TIMER.Sec_Sale_1 = 0;


	}

	public static void Init_AttackAll_Data()
	{
		ATTACK_ALL.nUpgrade_IDX = 0;
		ATTACK_ALL.bPurchased = false;
	}

	public static void Init_Turorial_Wnd_Data()
	{
		TUTORIAL_WND.nWnd_IDX = 0;
		TUTORIAL_WND.bFirstReward = false;
	}
}
