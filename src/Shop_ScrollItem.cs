/*
 * One row of the shop list, which is either a purchasable item or a group header. Initialize
 * stores the item kind, zeroes the amounts and calls Init_Language; there the Init_GUI switch sets
 * price, amounts, title and description, then runs the two button updaters. Initialize_Split
 * instead hides the item GUI and shows only a header label. The two updaters divide the items
 * between them: one-time items are enabled by purchase flags, while timed items are enabled by
 * countdown timers and show the remaining time in place of the price. The purchase button hands
 * the item kind and the summed amounts to the in-app manager, and takes the restore path once
 * Req_SetRestore has marked the row.
 */
using UnityEngine;

public class Shop_ScrollItem : MonoBehaviour
{
	[Header("Reference Class")]
	public InApp_Manager m_cInAppManager;
	[Header("Common")]
	public GameObject m_objShop_GUI;
	public UITexture m_texIcon;
	public UILabel m_lb_Title;
	public UILabel m_lb_Script;
	public UILabel m_lb_Price;
	public UIButton m_btnPurchase;
	[Header("Split GUI")]
	public GameObject m_objSplit_GUI;
	[Header("Language Label")]
	public UILabel m_lbPurchase;
	public UILabel m_lbSplit;

	/// <summary>
	/// Set by Initialize. Header rows keep the enum's default value, because Initialize_Split never
	/// writes this field.
	/// </summary>
	private Enum.SHOP m_nShopItem;
	/// <summary>
	/// Base and bonus amounts, and Evt_Btn_Purchase sends the sum of each pair. Any amount that an
	/// item's Init_GUI case does not set stays at the zero written by Initialize.
	/// </summary>
	private int m_nGold;
	private int m_nGold_Bonus;
	private int m_nAbresive;
	private int m_nAbresive_Bonus;
	/// <summary>
	/// Price in whole units. It is shown with group separators for Korean and divided by 1000 for
	/// every other language.
	/// </summary>
	private int m_nPrice;
	/// <summary>
	/// Read by Evt_Btn_Purchase to choose the restore call instead of a purchase.
	/// </summary>
	private bool m_bRestore;
	private string m_str_SplitID;

	public void Initialize( Enum.SHOP nShopItem )						// 초기화
	{
		// These resets matter because each Init_GUI case sets only the amounts it uses. A gold
		// pack, for example, never writes the abrasive fields.
		m_nGold					= 0;
		m_nGold_Bonus	= 0;
		m_nAbresive				= 0;
		m_nAbresive_Bonus	= 0;
		m_nPrice					= 0;
		m_bRestore				= false;
		m_str_SplitID			= string.Empty;
		// Shows the item GUI and hides the header GUI, the reverse of what Initialize_Split does.
		m_lb_Script.gameObject.SetActive( true );
		m_objShop_GUI.SetActive( true );
		m_objSplit_GUI.SetActive( false );
		m_nShopItem = nShopItem;
		// Must come after m_nShopItem is set just above, because Init_GUI switches on it.
		Init_Language();
		Load_Icon();
	}

	public void Initialize_Split( string Lang_ID )
	{
		// Stored so that Init_SplitLanguage can fetch the text again after a language change.
		m_str_SplitID		= Lang_ID;
		m_objShop_GUI.SetActive( false );
		m_objSplit_GUI.SetActive( true );
		m_lbSplit.text	= Language_Data.Req_Get_Language_GUI( m_str_SplitID );
	}

	// 언어 초기화
	public void Init_Language()
	{
		// Init_GUI also runs both button updaters, so text, price and button state are rebuilt
		// together.
		Init_GUI();
		m_lbPurchase.text = Language_Data.Req_Get_Language_GUI( "ID_SHOP_PURCHASE" );
		// A row in restore mode keeps its restore label and empty price.
		if( m_bRestore ) Req_SetRestore( m_nShopItem );
	}

	public void Init_SplitLanguage()
	{
		m_lbSplit.text = Language_Data.Req_Get_Language_GUI( m_str_SplitID );
	}

	// GUI 갱신
	public void Req_Update_GUI()
	{
		// Each updater returns early for the items the other one handles. As a result, every item
		// kind listed in Init_GUI gets its button and label from exactly one of them.
		Update_Once_PurchaseBtn();
		Update_Re_PurchaseBtn();
	}

	/// <summary>
	/// Called for every row; only the row matching nShopItem switches into restore mode, and the
	/// flag is never cleared here, so it lasts until the row is initialized again.
	/// </summary>
	public void Req_SetRestore( Enum.SHOP nShopItem )
	{
		// A later Req_Update_GUI on a timed item rewrites the price label, because
		// Update_Re_PurchaseBtn does not read m_bRestore.
		if( nShopItem == m_nShopItem )
		{
			m_bRestore		= true;
			m_lbPurchase.text	= Language_Data.Req_Get_Language_GUI( "ID_BTN_RESTORE_PURCHASE" );
			m_lb_Price.text		= string.Empty;
		}
	}

	public void Evt_Btn_Purchase()
	{
		try
		{
			// Example: ABRESIVE_PACK_1 sends 3000 + 3000 = 6000 abrasive and 0 gold, while
			// GOLD_PACK_2 sends 0 abrasive and 9000000 + 9000000 = 18000000 gold.
			if( m_bRestore )
			{
				m_cInAppManager.Req_InApp_RestorePurchase( m_nShopItem, m_nAbresive + m_nAbresive_Bonus, m_nGold + m_nGold_Bonus );
			}
			else
			{
				m_cInAppManager.Req_InApp_Purchase( m_nShopItem, m_nAbresive + m_nAbresive_Bonus, m_nGold + m_nGold_Bonus, true );
			}
		}
		catch( System.Exception ex )
		{
			// An exception from either in-app call is logged instead of propagating. The button
			// sound comes after the catch, so it plays either way.
			LogManager.instance.Req_Report_Log( "Inapp IAP Button click error : " + ex.ToString(), Enum.LOG.IAP );
		}
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}

	// GUI 상황 갱신
	private void Init_GUI()
	{
		// Scratch strings for one call: the localized title and description templates and the
		// formatted amount and bonus. A template and one number string are passed together to
		// Req_Insert_Numver.
		string nTitle		= string.Empty;
		string nScript	= string.Empty;
		string nFormat	= string.Empty;
		string nBonus		= string.Empty;

		// Any kind not listed here keeps the zeros set by Initialize, so its row gets a zero
		// price.
		switch( m_nShopItem )
		{
		case Enum.SHOP.AD_SKIP:							// 광고 제거
			m_nPrice						= 5500;
			m_lb_Title.text		= Language_Data.Req_Get_Language_GUI( "ID_SHOPAD_SKIP_TITLE" );
			m_lb_Script.text	= Language_Data.Req_Get_Language_GUI( "ID_SHOPAD_SKIP_SCRIPT" );
			break;
		case Enum.SHOP.ABRESIVE_PACK_1:			// 연마석 패키지 1
			m_nPrice									= 33000;
			m_nAbresive							= 3000;
			m_nAbresive_Bonus				= 3000;
			nTitle												= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE" );
			nScript												= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE_BONUS" );
			// The #,### format adds group separators, so 3000 becomes 3,000 using the current
			// culture's separator. A value of zero would format as an empty string.
			nFormat												= string.Format( "{0:#,###}", m_nAbresive );
			nBonus												= string.Format( "{0:#,###}", m_nAbresive_Bonus );
			m_lb_Title.text								= Language_Data.Req_Insert_Numver( nTitle, nFormat );
			m_lb_Script.text							= Language_Data.Req_Insert_Numver( nScript, nBonus );
			break;
		case Enum.SHOP.ABRESIVE_PACK_2:				// 연마석 패키지 2
			m_nPrice									= 99000;
			m_nAbresive							= 9000;
			m_nAbresive_Bonus				= 9000;
			nTitle												= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE" );
			nScript												= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE_BONUS" );
			nFormat												= string.Format( "{0:#,###}", m_nAbresive );
			nBonus												= string.Format( "{0:#,###}", m_nAbresive_Bonus );
			m_lb_Title.text								= Language_Data.Req_Insert_Numver( nTitle, nFormat );
			m_lb_Script.text							= Language_Data.Req_Insert_Numver( nScript, nBonus );
			break;
		case Enum.SHOP.GOLD_PACK_1:			// 골드 패키지 1
			m_nPrice						= 33000;
			m_nGold						= 3000000;
			m_nGold_Bonus			= 3000000;
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_GOLD" );
			nScript										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_GOLD_BONUS" );
			nFormat										= string.Format( "{0:#,###}", m_nGold );
			nBonus										= string.Format( "{0:#,###}", m_nGold_Bonus );
			m_lb_Title.text						= Language_Data.Req_Insert_Numver( nTitle, nFormat );
			m_lb_Script.text					= Language_Data.Req_Insert_Numver( nScript, nBonus );
			break;
		case Enum.SHOP.GOLD_PACK_2:			// 골드 패키지 2
			m_nPrice						= 99000;
			m_nGold						= 9000000;
			m_nGold_Bonus			= 9000000;
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_GOLD" );
			nScript										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_GOLD_BONUS" );
			nFormat										= string.Format( "{0:#,###}", m_nGold );
			nBonus										= string.Format( "{0:#,###}", m_nGold_Bonus );
			m_lb_Title.text						= Language_Data.Req_Insert_Numver( nTitle, nFormat );
			m_lb_Script.text					= Language_Data.Req_Insert_Numver( nScript, nBonus );
			break;
#region Daily Only 안에
		// From here on, most items can be bought again behind per-item countdown timers, which
		// Update_Re_PurchaseBtn handles. The exceptions are JEWEL_SLOT_OPEN, JEWEL_GROWTH_RATE,
		// JEWEL_GROWTH_3, EXP_HAMMER and ATTACK_ALL_x3, which Update_Once_PurchaseBtn treats as
		// one-time items.
		case Enum.SHOP.ABRESIVE_1:			// 연마석 1
			m_nPrice						= 1100;
			m_nAbresive					= 120;
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE" );
			nFormat										= string.Format( "{0:#,###}", m_nAbresive );
			m_lb_Title.text						= Language_Data.Req_Insert_Numver( nTitle, nFormat );
			// Timed abrasive items without a bonus hide the description label; Initialize
			// re-enables it.
			m_lb_Script.gameObject.SetActive( false );
			break;
		case Enum.SHOP.ABRESIVE_2:			// 연마석 2
			m_nPrice						= 3300;
			m_nAbresive					= 360;
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE" );
			nFormat										= string.Format( "{0:#,###}", m_nAbresive );
			m_lb_Title.text						= Language_Data.Req_Insert_Numver( nTitle, nFormat );
			m_lb_Script.gameObject.SetActive( false );
			break;
		case Enum.SHOP.ABRESIVE_3:			// 연마석 3
			// From this size upward, the abrasive items carry a bonus, which is shown in the
			// description label.
			m_nPrice						= 5500;
			m_nAbresive					= 600;
			m_nAbresive_Bonus		= 50;
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE" );
			nScript										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE_BONUS" );
			nFormat										= string.Format( "{0:#,###}", m_nAbresive );
			nBonus										= string.Format( "{0:#,###}", m_nAbresive_Bonus );
			m_lb_Title.text						= Language_Data.Req_Insert_Numver( nTitle, nFormat );
			m_lb_Script.text					= Language_Data.Req_Insert_Numver( nScript, nBonus );
			break;
		case Enum.SHOP.ABRESIVE_4:			// 연마석 4
			m_nPrice						= 11000;
			m_nAbresive					= 1200;
			m_nAbresive_Bonus		= 200;
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE" );
			nScript										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE_BONUS" );
			nFormat										= string.Format( "{0:#,###}", m_nAbresive );
			nBonus										= string.Format( "{0:#,###}", m_nAbresive_Bonus );
			m_lb_Title.text						= Language_Data.Req_Insert_Numver( nTitle, nFormat );
			m_lb_Script.text					= Language_Data.Req_Insert_Numver( nScript, nBonus );
			break;
		case Enum.SHOP.ABRESIVE_5:			// 연마석 5
			m_nPrice						= 33000;
			m_nAbresive					= 3600;
			m_nAbresive_Bonus		= 1000;
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE" );
			nScript										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE_BONUS" );
			nFormat										= string.Format( "{0:#,###}", m_nAbresive );
			nBonus										= string.Format( "{0:#,###}", m_nAbresive_Bonus );
			m_lb_Title.text						= Language_Data.Req_Insert_Numver( nTitle, nFormat );
			m_lb_Script.text					= Language_Data.Req_Insert_Numver( nScript, nBonus );
			break;
		case Enum.SHOP.ABRESIVE_6:			// 연마석 6
			m_nPrice						= 55000;
			m_nAbresive					= 6000;
			m_nAbresive_Bonus		= 2000;
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE" );
			nScript										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE_BONUS" );
			nFormat										= string.Format( "{0:#,###}", m_nAbresive );
			nBonus										= string.Format( "{0:#,###}", m_nAbresive_Bonus );
			m_lb_Title.text						= Language_Data.Req_Insert_Numver( nTitle, nFormat );
			m_lb_Script.text					= Language_Data.Req_Insert_Numver( nScript, nBonus );
			break;
		case Enum.SHOP.ABRESIVE_7:			// 연마석 7
			m_nPrice						= 99000;
			m_nAbresive					= 10800;
			m_nAbresive_Bonus		= 3000;
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE" );
			nScript										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_ABRASIVE_BONUS" );
			nFormat										= string.Format( "{0:#,###}", m_nAbresive );
			nBonus										= string.Format( "{0:#,###}", m_nAbresive_Bonus );
			m_lb_Title.text						= Language_Data.Req_Insert_Numver( nTitle, nFormat );
			m_lb_Script.text					= Language_Data.Req_Insert_Numver( nScript, nBonus );
			break;
		case Enum.SHOP.SWORD_UPGRADE:		// 실전검 강화
			m_nPrice						= 3300;								// Scroll 가격
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_SWORD_UPGRADE" );
			nScript										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_SWORD_UPGRADE_SCRIPT" );
			// The description template always receives the fixed number 1. No amounts are set, so
			// a purchase of this item sends zero abrasive and zero gold.
			nFormat										= "1";
			m_lb_Title.text						= nTitle;
			m_lb_Script.text					= Language_Data.Req_Insert_Numver( nScript, nFormat );
			break;
		// Title and description are used exactly as loaded, with no number inserted.
		case Enum.SHOP.JEWEL_SLOT_OPEN:	// 홈 / 슬롯 오픈
			m_nPrice						= 22000;
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_JEWEL_SLOT_OPEN" );
			nScript										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_JEWEL_SLOT_OPEN_SCRIPT" );
			m_lb_Title.text						= nTitle;
			m_lb_Script.text					= nScript;
			break;
		case Enum.SHOP.JEWEL_SLOT_COPY:	// 홈 / 슬롯 복사
			m_nPrice						= 11000;
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_JEWEL_SLOT_COPY" );
			nScript										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_JEWEL_SLOT_COPY_SCRIPT" );
			m_lb_Title.text						= nTitle;
			m_lb_Script.text					= nScript;
			break;
		case Enum.SHOP.JEWEL_GROWTH_RATE:	// 홈 / 성장률 향상
			m_nPrice						= 22000;
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_JEWEL_GROWTH_RATE" );
			nScript										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_JEWEL_GROWTH_RATE_SCRIPT" );
			m_lb_Title.text						= nTitle;
			m_lb_Script.text					= nScript;
			break;
		case Enum.SHOP.JEWEL_GROWTH_3:		// 홈 / 3레벨 성장
			m_nPrice						= 22000;
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_JEWEL_GROWTH_3" );
			nScript										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_JEWEL_GROWTH_3_SCRIPT" );
			m_lb_Title.text						= nTitle;
			m_lb_Script.text					= nScript;
			break;
		case Enum.SHOP.EXP_HAMMER:							// 홈 / 경험치 망치질
			m_nPrice						= 11000;
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_EXP_HAMMER" );
			nScript										= Language_Data.Req_Get_Language_GUI( "ID_SHOP_EXP_HAMMER_SCRIPT" );
			m_lb_Title.text						= nTitle;
			m_lb_Script.text					= nScript;
			break;
		case Enum.SHOP.ATTACK_ALL_x3:		// 홈 / 공격 모두 깨기 x3
			m_nPrice						= 22000;
			nTitle										= Language_Data.Req_Get_Language_GUI( "ID_ATTACK_ALL_SHOP" );
			nScript										= Language_Data.Req_Get_Language_GUI( "ID_ATTACK_ALL_SHOP_SCRIPT" );
			m_lb_Title.text						= nTitle;
			m_lb_Script.text					= nScript;
			break;
#endregion
		}

		// Example: a price of 5500 shows as ￦5,500 in Korean and as $5.5 otherwise, and 33000
		// shows as $33. In Korean, a zero price would show only the currency symbol.
		if( AddOnDataManager.nLANGUAGE == SystemLanguage.Korean ) m_lb_Price.text	= string.Format( "￦{0:#,###}", m_nPrice );
		else
		{
			m_lb_Price.text	= string.Format( "${0}", (float)m_nPrice / 1000.0f );
		}

		// The updaters run after the price is written, so a timed item that is cooling down
		// replaces the price with its remaining time.
		Update_Once_PurchaseBtn();
		Update_Re_PurchaseBtn();
	}

	/// <summary>
	/// Handles one-time items only. The button is enabled unless the matching purchase flag is set,
	/// and the price label is never touched here.
	/// </summary>
	private void Update_Once_PurchaseBtn()										// Once 구매 버튼 갱신
	{
		switch( m_nShopItem )
		{
		case Enum.SHOP.ABRESIVE_1:
		case Enum.SHOP.ABRESIVE_2:
		case Enum.SHOP.ABRESIVE_3:
		case Enum.SHOP.ABRESIVE_4:
		case Enum.SHOP.ABRESIVE_5:
		case Enum.SHOP.ABRESIVE_6:
		case Enum.SHOP.ABRESIVE_7:
		case Enum.SHOP.SWORD_UPGRADE:
		case Enum.SHOP.JEWEL_SLOT_COPY:
			return;
		}

		// The button is re-enabled first, so a row becomes active again when its flag clears. The
		// cases below only disable the button or assign its state.
		m_btnPurchase.isEnabled = true;
		switch( m_nShopItem )
		{
		case Enum.SHOP.AD_SKIP:										// 광고 제거
			if( DataManager.Shop_Data.bAD_SKIP ) m_btnPurchase.isEnabled = false;
			break;
		case Enum.SHOP.ABRESIVE_PACK_1:						// 연마석 패키지 1
			if( DataManager.Shop_Data.bABRESIVE_PACK_1 ) m_btnPurchase.isEnabled = false;
			break;
		case Enum.SHOP.ABRESIVE_PACK_2:						// 연마석 패키지 2
			if( DataManager.Shop_Data.ABRESIVE_PACK_2 ) m_btnPurchase.isEnabled = false;
			break;
		case Enum.SHOP.GOLD_PACK_1:								// 골드 패키지 1
			m_btnPurchase.isEnabled = DataManager.Shop_Data.GOLD_PACK_1 == false;
			break;
		case Enum.SHOP.GOLD_PACK_2:								// 골드 패키지 2
			m_btnPurchase.isEnabled = DataManager.Shop_Data.GOLD_PACK_2 == false;
			break;
		case Enum.SHOP.JEWEL_SLOT_OPEN:						// 홈 / 슬롯 오픈
			// Also disabled once nJewel_Hole_Cnt reaches 4, even if the add-on flag is unset.
			m_btnPurchase.isEnabled = AddOnDataManager.bJEWEL_SLOT_OPEN == false && DataManager.Jewel_Data.nJewel_Hole_Cnt < 4;
			break;
		case Enum.SHOP.JEWEL_GROWTH_3:						// 홈 / 3레벨 성장
			m_btnPurchase.isEnabled = AddOnDataManager.bJEWEL_GROWTH_3 == false;
			break;
		case Enum.SHOP.JEWEL_GROWTH_RATE:					// 홈 / 성장률 향상
			m_btnPurchase.isEnabled = AddOnDataManager.bJEWEL_GROWTH_RATE == false;
			break;
		case Enum.SHOP.EXP_HAMMER:		// 홈 / 경험치 망치질
			m_btnPurchase.isEnabled = AddOnDataManager.bEXP_HAMMER == false;
			break;
		case Enum.SHOP.ATTACK_ALL_x3:		// 홈 / 공격 모두 깨기
			m_btnPurchase.isEnabled = AddOnDataManager.ATTACK_ALL.bPurchased == false;
			break;
		}
	}

	/// <summary>
	/// Handles timed items only. A kind in neither list also reaches the default here and gets an
	/// enabled button showing its price.
	/// </summary>
	private void Update_Re_PurchaseBtn()										// 재사용(Re) 구매 버튼 갱신
	{
		switch( m_nShopItem )
		{
		case Enum.SHOP.AD_SKIP:
		case Enum.SHOP.ABRESIVE_PACK_1:
		case Enum.SHOP.ABRESIVE_PACK_2:
		case Enum.SHOP.GOLD_PACK_1:
		case Enum.SHOP.GOLD_PACK_2:
		case Enum.SHOP.JEWEL_SLOT_OPEN:
		case Enum.SHOP.JEWEL_GROWTH_3:
		case Enum.SHOP.JEWEL_GROWTH_RATE:
		case Enum.SHOP.EXP_HAMMER:
		case Enum.SHOP.ATTACK_ALL_x3:
			return;
		default:
			m_btnPurchase.isEnabled = true;
			break;
		}

		switch( m_nShopItem )
		{
		case Enum.SHOP.SWORD_UPGRADE:												// 실전검 강화
			// When nSword_IDX reaches the last index of the level table (Count - 1), the button
			// stays disabled whatever the timer holds. The price label then shows that timer value
			// as formatted by Get_RestTime.
			if( DataManager.Sword_Data.nSword_IDX >= Table_Data.m_lstSWORD_LEVEL.Count - 1 ) m_btnPurchase.isEnabled = false;			// 최대치 도달 체크
			else if( AddOnDataManager.PURCHASE_TIMER.Sec_Sword_Upgrade > 0 ) m_btnPurchase.isEnabled = false;							// 시간 체크
			break;
		case Enum.SHOP.JEWEL_SLOT_COPY:											// 홈 / 슬롯 복사
			if( AddOnDataManager.PURCHASE_TIMER.Sec_Slot_Copy > 0 ) m_btnPurchase.isEnabled = false;							// 시간 체크
			break;
		case Enum.SHOP.ABRESIVE_1:													// 연마석 1
			if( AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_1 > 0 ) m_btnPurchase.isEnabled = false;							// 시간 체크
			break;
		case Enum.SHOP.ABRESIVE_2:													// 연마석 2
			if( AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_2 > 0 ) m_btnPurchase.isEnabled = false;							// 시간 체크
			break;
		case Enum.SHOP.ABRESIVE_3:													// 연마석 3
			if( AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_3 > 0 ) m_btnPurchase.isEnabled = false;							// 시간 체크
			break;
		case Enum.SHOP.ABRESIVE_4:													// 연마석 4
			if( AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_4 > 0 ) m_btnPurchase.isEnabled = false;							// 시간 체크
			break;
		case Enum.SHOP.ABRESIVE_5:													// 연마석 5
			if( AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_5 > 0 ) m_btnPurchase.isEnabled = false;							// 시간 체크
			break;
		case Enum.SHOP.ABRESIVE_6:													// 연마석 6
			if( AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_6 > 0 ) m_btnPurchase.isEnabled = false;							// 시간 체크
			break;
		case Enum.SHOP.ABRESIVE_7:													// 연마석 7
			if( AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_7 > 0 ) m_btnPurchase.isEnabled = false;							// 시간 체크
			break;
		}

		// An enabled button shows the price in the same format Init_GUI uses, and a disabled one
		// shows the countdown in its place.
		if( m_btnPurchase.isEnabled )
		{
			if( AddOnDataManager.nLANGUAGE == SystemLanguage.Korean ) m_lb_Price.text	= string.Format( "￦{0:#,###}", m_nPrice );
			else
			{
				m_lb_Price.text	= string.Format( "${0}", (float)m_nPrice / 1000.0f );
			}
		}
		else m_lb_Price.text = Get_RestTime();
	}

	/// <summary>
	/// Reads the timer that belongs to this item. One-time items and header rows match no case,
	/// keep 0 and return 00:00:00.
	/// </summary>
	public string Get_RestTime()
	{
		int nSec = 0;
		switch( m_nShopItem )
		{
		case Enum.SHOP.SWORD_UPGRADE:																// 실전검 강화
			nSec = AddOnDataManager.PURCHASE_TIMER.Sec_Sword_Upgrade;
			break;
		case Enum.SHOP.JEWEL_SLOT_COPY:															// 홈 / 슬롯 복사
			nSec = AddOnDataManager.PURCHASE_TIMER.Sec_Slot_Copy;
			break;
		case Enum.SHOP.ABRESIVE_1:																	// 연마석 1
			nSec = AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_1;
			break;
		case Enum.SHOP.ABRESIVE_2:																	// 연마석 2
			nSec = AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_2;
			break;
		case Enum.SHOP.ABRESIVE_3:																	// 연마석 3
			nSec = AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_3;
			break;
		case Enum.SHOP.ABRESIVE_4:																	// 연마석 4
			nSec = AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_4;
			break;
		case Enum.SHOP.ABRESIVE_5:																	// 연마석 5
			nSec = AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_5;
			break;
		case Enum.SHOP.ABRESIVE_6:																	// 연마석 6
			nSec = AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_6;
			break;
		case Enum.SHOP.ABRESIVE_7:																	// 연마석 7
			nSec = AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_7;
			break;
		}

		// Example: 3725 seconds gives 1 hour and a remainder of 125, which splits into 2 minutes
		// and 5 seconds, so the result is 01:02:05. Hours above 99 print with more digits.
		string nHour	= ( nSec / 3600 ).ToString( "00" );
		string nMinute	= ( ( nSec % 3600 ) / 60 ).ToString( "00" );
		string nSecond 	= ( ( nSec % 3600 ) % 60 ).ToString( "00" );
		return nHour + ":" + nMinute + ":" + nSecond;
	}

	// Load Icon
	private void Load_Icon()
	{
		// The enum value is written by name into the path, so AD_SKIP loads Shop/AD_SKIP.
		// Resources.Load returns null when no such texture exists, which leaves the icon empty.
		m_texIcon.mainTexture = Resources.Load<Texture2D>( "Image/GUI/Main_GUI/Page/Scroll_Icon/Shop/" + m_nShopItem );
	}
}
