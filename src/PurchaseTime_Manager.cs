/*
 * Counts down purchase cooldown timers once a second and checks a shop item's purchase state.
 * Initialize starts the one-second timer and registers the first initialized instance as Instance.
 * Each tick lowers every timer held in AddOnDataManager by one, stopping at zero, then refreshes
 * the shop display. Req_Check_Purchase_Hack reads the flags and timers kept in DataManager and
 * AddOnDataManager.
 */
using UnityEngine;

public class PurchaseTime_Manager : MonoBehaviour
{
	//-->Instance
	[Header("Instance")]
	public static PurchaseTime_Manager Instance;

	//-->Reperence Class
	[Header("Reperence Class")]
	public Shop_Ctrl					m_cShop_Ctrl;
	
	public void Initialize()
	{
		// Zero delay, so the first tick runs at once; each call schedules another repeating tick.
		InvokeRepeating("Invoke_Timer_Seconds", 0.0f, 1.0f);

		// Only the first instance to initialize becomes Instance; later ones still run their own
		// timer.
		if( Instance == null )
			Instance					= this;
	}

	// Hack 검사
	// Return - true  - Hack 아님
	// Return - false - Hack
	public bool Req_Check_Purchase_Hack(Enum.SHOP nShopItem)
	{
		// Each listed item returns false when its purchase flag is unset or its countdown is zero
		// or below. An item that passes, or one with no case here, falls through to the report and
		// true. Example: SALE_1 with Sec_Sale_1 = 0 returns false; with 30 it reports and returns
		// true.
		switch(nShopItem)
		{
		case Enum.SHOP.AD_SKIP:
            if (!DataManager.Shop_Data.bAD_SKIP)
                return false;
			break;

		case Enum.SHOP.ABRESIVE_PACK_1:
			if(!DataManager.Shop_Data.bABRESIVE_PACK_1)
				return false;
			break;

		case Enum.SHOP.ABRESIVE_PACK_2:
			if(!DataManager.Shop_Data.ABRESIVE_PACK_2)
				return false;
			break;

		case Enum.SHOP.GOLD_PACK_1:
			if(!DataManager.Shop_Data.GOLD_PACK_1)
				return false;
			break;

		case Enum.SHOP.GOLD_PACK_2:
			if(!DataManager.Shop_Data.GOLD_PACK_2)
				return false;
			break;
				
		case Enum.SHOP.JEWEL_SLOT_OPEN:
			if(!AddOnDataManager.bJEWEL_SLOT_OPEN)
				return false;
			break;
				
		case Enum.SHOP.JEWEL_GROWTH_3:
			if(!AddOnDataManager.bJEWEL_GROWTH_3)
				return false;
			break;
				
		case Enum.SHOP.JEWEL_GROWTH_RATE:
			if(!AddOnDataManager.bJEWEL_GROWTH_RATE)
				return false;
			break;
				
		case Enum.SHOP.EXP_HAMMER:
			if(!AddOnDataManager.bEXP_HAMMER)
				return false;
			break;

		case Enum.SHOP.SALE_1:
			if(AddOnDataManager.PURCHASE_TIMER.Sec_Sale_1 <= 0)
				return false;
			break;

		case Enum.SHOP.ATTACK_ALL_x3:
			if(!AddOnDataManager.ATTACK_ALL.bPurchased)
				return false;
			break;
				
		case Enum.SHOP.SWORD_UPGRADE:
			if(AddOnDataManager.PURCHASE_TIMER.Sec_Sword_Upgrade <= 0)
				return false;
			break;
				
		case Enum.SHOP.JEWEL_SLOT_COPY:
			if(AddOnDataManager.PURCHASE_TIMER.Sec_Slot_Copy <= 0)
				return false;
			break;

		case Enum.SHOP.ABRESIVE_1:
			if(AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_1 <= 0)
				return false;
			break;

		case Enum.SHOP.ABRESIVE_2:
			if(AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_2 <= 0)
				return false;
			break;

		case Enum.SHOP.ABRESIVE_3:
			if(AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_3 <= 0)
				return false;
			break;

		case Enum.SHOP.ABRESIVE_4:
			if(AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_4 <= 0)
				return false;
			break;

		case Enum.SHOP.ABRESIVE_5:
			if(AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_5 <= 0)
				return false;
			break;

		case Enum.SHOP.ABRESIVE_6:
			if(AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_6 <= 0)
				return false;
			break;

		case Enum.SHOP.ABRESIVE_7:
			if(AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_7 <= 0)
				return false;
			break;
		}
		
		// This is reached for every item not rejected above, so each true result is also reported.
		Hack_Data_Addbrix(nShopItem);

		return true;
	}

	// Invoke : 시간 체크
	private void Invoke_Timer_Seconds()
	{
		// Each countdown drops by one per tick only while it is positive, so none goes below zero;
		// a timer at 1 reaches 0 on the next tick, and from then on its check in
		// Req_Check_Purchase_Hack returns false.
		if (AddOnDataManager.PURCHASE_TIMER.Sec_Sword_Upgrade > 0)
			AddOnDataManager.PURCHASE_TIMER.Sec_Sword_Upgrade--;

		if (AddOnDataManager.PURCHASE_TIMER.Sec_Slot_Copy > 0)
			AddOnDataManager.PURCHASE_TIMER.Sec_Slot_Copy--;

		if (AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_1 > 0)
			AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_1--;
		if (AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_2 > 0)
			AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_2--;
		if (AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_3 > 0)
			AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_3--;
		if (AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_4 > 0)
			AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_4--;
		if (AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_5 > 0)
			AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_5--;
		if (AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_6 > 0)
			AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_6--;
		if (AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_7 > 0)
			AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_7--;

		if(AddOnDataManager.PURCHASE_TIMER.Sec_Sale_1 > 0)
			AddOnDataManager.PURCHASE_TIMER.Sec_Sale_1--;
		// Runs after the decrements, so the shop shows the new values every second.
		m_cShop_Ctrl.Req_Update_RePuchase_Time();
	}

	// Hack_Data_Addbrix : 어뷰징 감지
	private void Hack_Data_Addbrix(Enum.SHOP nShopItem)
	{
		// Sends the item's enum name to AdbrixManager.Instance.
		AdbrixManager.Instance.Report_Detect_Hacking( nShopItem.ToString() );
	}		
}
