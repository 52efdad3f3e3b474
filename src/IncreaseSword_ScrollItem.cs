/*
 * Drives one row of the sword-upgrade scroll list: Initialize sets up the row for one item kind
 * and one price kind, and Update_GUI fills the labels and button from the item's level table, or
 * from the ad cooldown for the two double-buff kinds. Evt_Btn_Purchace checks the balance, then
 * either grants or requests the ad buff, or raises a sword level, recomputes stats, deducts the
 * price and fires the shared callback so every row refreshes. OnGUI keeps the ad rows' cooldown
 * text current. A row can instead become a text-only separator through Initialize_Split.
 */
using UnityEngine;

using System.Collections.Generic;

public class IncreaseSword_ScrollItem : MonoBehaviour {
	//===============
	//Reference Class
	//===============
	[Header ("Reference Class")]
	public AD_Manager m_cAD_Manager;
	//===============
	//Label
	//===============
	[Header ("Label")]
	public UILabel m_lb_Title;
	public UILabel m_lb_Script;
	public UILabel m_lb_Increase;
	public UILabel m_lb_Price;

	//===============
	//GUI
	//===============	
	[Header ("GUI")]
	public GameObject m_objIncrease_GUI;
	public GameObject m_objSplit_GUI;
	public GameObject m_objTutorial_Arrow;
	public UITexture m_texPriceIcon;
	public UITexture m_texSplitBack;
	public UITexture m_texAD_Icon;
	public UIButton m_btnPurchase;
	public UITexture m_texIcon;

	//===============
	//Language Label
	//===============	
	[Header ("Language Label")]
	public UILabel m_lbPurchase;
	public UILabel m_lbSplit;

	//===============
	//Delegate
	//===============
	public delegate void DeleUpdateGUI ();
	/// <summary>
	/// Callback supplied by Initialize and invoked directly at the end of a purchase, so Initialize
	/// must run before the purchase button can be used.
	/// </summary>
	private DeleUpdateGUI Del_Evt_UpdateScrollItem_All;

	//===============
	//Value
	//===============
	private Enum.INCREASE_ITEM	m_nItemKind;
	private Enum.POINT			m_nPriceKind;
	/// <summary>
	/// Cost of the next level, set only when the table has a next entry; it stays 0 for the ad
	/// kinds and for rows at their last level.
	/// </summary>
	private int					m_nPrice;

	//===============
	//Value
	//===============
	private string				m_str_SplitID;

	//===============
	//Init
	///초기화.
	public void Initialize(Enum.INCREASE_ITEM nItemKind, Enum.POINT nPriceKind, DeleUpdateGUI Evt_UpdateScroll) {
		// Resets every visual toggle first, because a pooled row may have been a separator or had
		// the tutorial arrow shown earlier.
		m_objTutorial_Arrow.SetActive(false);
		m_objIncrease_GUI.SetActive(true);
		m_objSplit_GUI.SetActive(false);
		m_texAD_Icon.gameObject.SetActive(false);

		Del_Evt_UpdateScrollItem_All	= Evt_UpdateScroll;

		m_nItemKind						= nItemKind;
		m_nPriceKind					= nPriceKind;

		m_nPrice						= 0;
		m_str_SplitID					= string.Empty;

		Init_Language();
		Update_GUI();
		Load_IconImage();
	}

	/// <summary>
	/// Hides the upgrade widgets and shows only a header label; the ID is kept so
	/// Init_SplitLanguage can fetch the text again after a language change.
	/// </summary>
	public void Initialize_Split(string Lang_ID) {
		m_str_SplitID			= Lang_ID;
		m_objIncrease_GUI.SetActive(false);
		m_objSplit_GUI.SetActive(true);

		m_lbSplit.text			= Language_Data.Req_Get_Language_GUI(m_str_SplitID);
	}

	public void Init_Language() {
		m_lbPurchase.text		= Language_Data.Req_Get_Language_GUI("ID_BTN_INCREASE");
	}
	
	public void Init_SplitLanguage() {
		m_lbSplit.text			= Language_Data.Req_Get_Language_GUI(m_str_SplitID);
	}

	/// <summary>
	/// Unity calls this on every GUI event, so the ad rows' cooldown countdown and button state
	/// follow the timer without an explicit refresh.
	/// </summary>
	void OnGUI() {
		if(m_nItemKind == Enum.INCREASE_ITEM.DOUBLE_GOLD) {
			Update_AD_Gold_Btn();
		}
		else if(m_nItemKind == Enum.INCREASE_ITEM.DOUBLE_EXP) {
			Update_AD_Exp_Btn();
		}
	}

	public void Req_Update_GUI() {
		Update_GUI();
	}

	//===============
	//Evt
	///구매 버튼.
	public void Evt_Btn_Purchace() {
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);

		// Aborts before any change when the balance check fails; price kinds other than GOLD and
		// ABRASIVE skip the check.
		switch(m_nPriceKind) {
		case Enum.POINT.GOLD :
			if(!DataManager.Check_GoldPoint(-m_nPrice)) return;
			break;

		case Enum.POINT.ABRASIVE :
			if(!DataManager.Check_AbrasivePoint(-m_nPrice)) return;
			break;
		}

		//=================
		//Gold 광고.
		if(m_nItemKind == Enum.INCREASE_ITEM.DOUBLE_GOLD) {
			//광고 스킵이면 바로 셋팅.
			if(DataManager.Shop_Data.bAD_SKIP) {
				DataManager.Set_Double_Gold_Buff();
			}
			//광고 스킵이 아니라면 광고 실행.
			else {
				m_cAD_Manager.Req_Double_Gold_AD();
			}
			
			// Ad kinds return here, so they never raise a level, never deduct a price and never
			// fire the refresh callback.
			return;
		}
		//Exp 광고.
		else if(m_nItemKind == Enum.INCREASE_ITEM.DOUBLE_EXP) {
			//광고 스킵이면 바로 셋팅.
			if(DataManager.Shop_Data.bAD_SKIP) {
				DataManager.Set_Double_Exp_Buff();
			}
			//광고 스킵이 아니라면 광고 실행.
			else {
				m_cAD_Manager.Req_Double_EXP_AD();
			}
			
			return;
		}

		//=================
		//Sword 업그레이드.
		switch(m_nItemKind) {
		// Each upgrade kind raises exactly one level counter; a kind not listed changes no level
		// but still runs the steps below.
		case Enum.INCREASE_ITEM.DAMAGE					:
			DataManager.Sword_Data.nAttack_Level++;
			break;
			
		case Enum.INCREASE_ITEM.CRITICAL_DMG			:
			DataManager.Sword_Data.nCriticalDmg_Level++;
			break;
			
		case Enum.INCREASE_ITEM.CRITICAL_RATE			:
			DataManager.Sword_Data.nCriticalRate_Level++;
			break;

		case Enum.INCREASE_ITEM.STAMINA					:
			DataManager.Sword_Data.nStamina_Level++;
			break;

		case Enum.INCREASE_ITEM.RANGE					:
			DataManager.Sword_Data.nRange_Level++;
			break;

		case Enum.INCREASE_ITEM.EXTRA_DAMAGE			:
			DataManager.Sword_Data.nExtra_Attack_Level++;
			break;
			
		case Enum.INCREASE_ITEM.EXTRA_CRITICAL_DMG		:
			DataManager.Sword_Data.nExtra_CriticalDmg_Level++;
			break;
			
		case Enum.INCREASE_ITEM.EXTRA_CRITICAL_RATE		:
			DataManager.Sword_Data.nExtra_CriticalRate_Level++;
			break;
			
		case Enum.INCREASE_ITEM.EXTRA_STAMINA			:
			DataManager.Sword_Data.nExtra_Stamina_Level++;
			break;
			
		case Enum.INCREASE_ITEM.EXTRA_RANGE				:
			DataManager.Sword_Data.nExtra_Range_Level++;
			break;
		}

		AdbrixManager.Instance.Report_Buy_Shop_Item(m_nItemKind);

		// Stats are recomputed and the GUI updated before the price is deducted, so the balance is
		// deducted after those refreshes run.
		DataManager.Set_Sword_Increase_Value();
		DataManager.Update_GUI();

		switch(m_nPriceKind) {
		case Enum.POINT.GOLD :
			DataManager.Update_GoldPoint(-m_nPrice);
			break;
			
		case Enum.POINT.ABRASIVE :
			DataManager.Update_AbrasivePoint(-m_nPrice);
			break;
		}

		m_objTutorial_Arrow.SetActive(false);

		// Refreshes all rows, not just this one, because the new balance can change which other
		// purchase buttons stay affordable.
		Del_Evt_UpdateScrollItem_All();
	}

	//===============
	//Private
	///GUI.
	private void Update_GUI() {

		// Ad kinds take the cooldown path; every other listed kind reads its own level table
		// indexed by the current level.
		switch(m_nItemKind) {
		case Enum.INCREASE_ITEM.DOUBLE_GOLD			:
			Set_Ad_Gold();
			break;

		case Enum.INCREASE_ITEM.DOUBLE_EXP			:
			Set_Ad_Exp();
			break;

		case Enum.INCREASE_ITEM.DAMAGE				:
			Update_GUI(ref Table_Data.m_lstSWORD_Increase_Attack, DataManager.Sword_Data.nAttack_Level);
			break;
			
		case Enum.INCREASE_ITEM.CRITICAL_DMG		:
			Update_GUI(ref Table_Data.m_lstSWORD_Increase_CD, DataManager.Sword_Data.nCriticalDmg_Level);
			break;
			
		case Enum.INCREASE_ITEM.CRITICAL_RATE		:
			Update_GUI(ref Table_Data.m_lstSWORD_Increase_CR, DataManager.Sword_Data.nCriticalRate_Level);
			break;

		case Enum.INCREASE_ITEM.STAMINA				:
			Update_GUI(ref Table_Data.m_lstSWORD_Increase_Stamina, DataManager.Sword_Data.nStamina_Level);
			break;

		case Enum.INCREASE_ITEM.RANGE				:
			Update_GUI(ref Table_Data.m_lstSWORD_Increase_Range, DataManager.Sword_Data.nRange_Level);
			break;

		case Enum.INCREASE_ITEM.EXTRA_DAMAGE		:
			Update_GUI(ref Table_Data.m_lstSWORD_Extra_Attack, DataManager.Sword_Data.nExtra_Attack_Level);
			break;
			
		case Enum.INCREASE_ITEM.EXTRA_CRITICAL_DMG	:
			Update_GUI(ref Table_Data.m_lstSWORD_Extra_CD, DataManager.Sword_Data.nExtra_CriticalDmg_Level);
			break;
			
		case Enum.INCREASE_ITEM.EXTRA_CRITICAL_RATE	:
			Update_GUI(ref Table_Data.m_lstSWORD_Extra_CR, DataManager.Sword_Data.nExtra_CriticalRate_Level);
			break;
			
		case Enum.INCREASE_ITEM.EXTRA_STAMINA		:
			Update_GUI(ref Table_Data.m_lstSWORD_Extra_Stamina, DataManager.Sword_Data.nExtra_Stamina_Level);
			break;
			
		case Enum.INCREASE_ITEM.EXTRA_RANGE			:
			Update_GUI(ref Table_Data.m_lstSWORD_Extra_Range, DataManager.Sword_Data.nExtra_Range_Level);
			break;
		}

		// Runs after the table update, so during the tutorial it overrides the button state that
		// Update_PurchaseBtn set.
		if(!DataManager.Tutorial.bTutorialDone) {
			Update_Tutorial();
		}
		else {
			m_objTutorial_Arrow.SetActive(false);
		}
	}

	/// <summary>
	/// The title placeholders are filled with fixed values, the price reads as free, and the price
	/// icon and increase label are hidden.
	/// </summary>
	private void Set_Ad_Gold() {
		m_lb_Title.text = Language_Data.Req_Insert_NumverArray(
			Language_Data.Req_Get_Language_GUI("ID_GOLD_BUFF"), new string[] { "10", "2" });
		m_texAD_Icon.gameObject.SetActive(true);
		m_lb_Increase.gameObject.SetActive(false);
		m_lb_Price.text = Language_Data.Req_Get_Language_GUI("ID_PRICE_FREE");
		Update_AD_Gold_Btn();
		m_texPriceIcon.gameObject.SetActive(false);
	}

	private void Set_Ad_Exp() {
		m_lb_Title.text = Language_Data.Req_Insert_NumverArray(
			Language_Data.Req_Get_Language_GUI("ID_EXP_BUFF"), new string[] { "3", "2" });
		m_texAD_Icon.gameObject.SetActive(true);
		m_lb_Increase.gameObject.SetActive(false);
		m_lb_Price.text = Language_Data.Req_Get_Language_GUI("ID_PRICE_FREE");
		Update_AD_Exp_Btn();
		m_texPriceIcon.gameObject.SetActive(false);
	}

	/// <summary>
	/// With a five-entry table: level 2 shows entry 2's value ▶ entry 3's value and entry 3's
	/// price; level 4 shows "▶ X", an empty price and a disabled button; level 5 or more only
	/// disables the button, leaving the labels unchanged.
	/// </summary>
	private void Update_GUI(ref List<Table_Data.INCREASE_ITEM> ItemList, int nLevel) {
		if(nLevel < ItemList.Count) {
			m_lb_Title.text		= Get_Name(nLevel);

			//다음 레벨로 업그레이드가 가능하다면.
			if(nLevel < ItemList.Count - 1) {

				//설명 글씨는 이전 값 ▶ 다음 값.
				m_lb_Script.text 	= string.Format(">> {0} ▶ {1}", ItemList[nLevel].fValue, ItemList[nLevel + 1].fValue);
				m_nPrice			= ItemList[nLevel + 1].nPrice;
				m_lb_Price.text		= m_nPrice.ToString();
				Update_PurchaseBtn();
			}
			//업그레이드가 불가능하다면.
			else {

				//설명 글씨는 이전 값 ▶ X.
				m_lb_Script.text		= string.Format(">> {0} ▶ X", ItemList[nLevel].fValue);
				m_lb_Price.text			= string.Empty;
				m_btnPurchase.isEnabled	= false;
			}
		}
		else {
			m_btnPurchase.isEnabled	= false;
		}
	}

	/// <summary>
	/// Starts disabled and enables only if the balance covers the price, e.g. price 500 with 499
	/// gold stays disabled.
	/// </summary>
	private void Update_PurchaseBtn() {
		m_btnPurchase.isEnabled = false;

		switch(m_nPriceKind) {
		case Enum.POINT.GOLD :
			if(DataManager.Point_Data.nGold_Point >= m_nPrice) m_btnPurchase.isEnabled = true;
			break;
			
		case Enum.POINT.ABRASIVE :
			if(DataManager.Point_Data.nAbrasive_Point >= m_nPrice) m_btnPurchase.isEnabled = true;
			break;
		}
	}

	/// <summary>
	/// During the tutorial only RANGE or STAMINA rows at level 0 or below get the arrow and an
	/// enabled button; every other row is disabled. The arrow is never hidden here, only in
	/// Initialize, a purchase or once the tutorial is done.
	/// </summary>
	private void Update_Tutorial() {
		m_btnPurchase.isEnabled = false;
		if(m_nItemKind == Enum.INCREASE_ITEM.RANGE) {
			if(DataManager.Sword_Data.nRange_Level <= 0) {
				m_objTutorial_Arrow.SetActive(true);
				m_btnPurchase.isEnabled = true;
			}
		}
		else if(m_nItemKind == Enum.INCREASE_ITEM.STAMINA) {
			if(DataManager.Sword_Data.nStamina_Level <= 0) {
				m_objTutorial_Arrow.SetActive(true);
				m_btnPurchase.isEnabled = true;
			}
		}
	}

	/// <summary>
	/// Shows "00:00" with a disabled button while the tutorial is unfinished; otherwise a positive
	/// cooldown disables the button and shows the remaining time, and zero enables it.
	/// </summary>
	private void Update_AD_Gold_Btn() {
		//튜토리얼이라면 광고를 켤 수 없다.
		if(!DataManager.Tutorial.bTutorialDone) {
			m_lb_Script.text		= Language_Data.Req_Get_Language_GUI("ID_COOLTIME") + " >> " + "00:00";
			m_btnPurchase.isEnabled	= false;
			return;
		}

		//아직 쿨타임이라면.
		if(DataManager.Cool_Time.nGold_AD_Sec > 0){
			m_lb_Script.text		= Language_Data.Req_Get_Language_GUI("ID_COOLTIME") + " >> " + DataManager.Get_Double_Gold_AD_Time();
			// The checks before assigning avoid writing the same button state on every OnGUI call.
			if(m_btnPurchase.isEnabled) m_btnPurchase.isEnabled = false;
		}
		//쿨타임이 지났다면.
		else {
			m_lb_Script.text		= Language_Data.Req_Get_Language_GUI("ID_COOLTIME") + " >> " + "00:00";
			if(!m_btnPurchase.isEnabled) m_btnPurchase.isEnabled = true;
		}
	}

	private void Update_AD_Exp_Btn() {
		//튜토리얼이라면 광고를 켤 수 없다.
		if(!DataManager.Tutorial.bTutorialDone) {
			m_lb_Script.text		= Language_Data.Req_Get_Language_GUI("ID_COOLTIME") + " >> " + "00:00";
			m_btnPurchase.isEnabled	= false;
			return;
		}

		//아직 쿨타임이라면.
		if(DataManager.Cool_Time.nExp_AD_Sec > 0){
			m_lb_Script.text		= Language_Data.Req_Get_Language_GUI("ID_COOLTIME") + " >> " + DataManager.Get_Double_Exp_AD_Time();
			if(m_btnPurchase.isEnabled) m_btnPurchase.isEnabled = false;
		}
		//쿨타임이 지났다면.
		else {
			m_lb_Script.text		= Language_Data.Req_Get_Language_GUI("ID_COOLTIME") + " >> " + "00:00";
			if(!m_btnPurchase.isEnabled) m_btnPurchase.isEnabled = true;
		}
	}

	//===============
	//Load
	private void Load_IconImage() {
		// Price kinds other than GOLD and ABRASIVE leave the price icon texture unchanged.
		switch(m_nPriceKind) {
		case Enum.POINT.GOLD :
			m_texPriceIcon.mainTexture = Resources.Load("Image/GUI/Icon/Gold_Icon") as Texture;
			break;
		
		case Enum.POINT.ABRASIVE :
			m_texPriceIcon.mainTexture = Resources.Load("Image/GUI/Icon/Abasive_Icon") as Texture;
			break;
		}

		// The enum value is concatenated as its name, so each item kind needs an image file with
		// that exact name in this folder.
		m_texIcon.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Scroll_Icon/Battle/" 
			+ m_nItemKind);
	}

	//===============
	//Get
	private string Get_Name(int nLevel) {
		string str_Name	= string.Empty;
		
		// Ad kinds are not listed and would get an empty string, but Update_GUI never routes them
		// here.
		switch(m_nItemKind) {
		case Enum.INCREASE_ITEM.DAMAGE					:
			str_Name	= Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageIncreaseAttack);
			break;
			
		case Enum.INCREASE_ITEM.CRITICAL_DMG			:
			str_Name	= Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageIncreaseCriticalDmg);
			break;
			
		case Enum.INCREASE_ITEM.CRITICAL_RATE			:
			str_Name	= Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageIncreaseCriticalRate);
			break;
			
		case Enum.INCREASE_ITEM.STAMINA					:
			str_Name	= Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageIncreaseStamina);
			break;
			
		case Enum.INCREASE_ITEM.RANGE					:
			str_Name	= Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageIncreaseRange);
			break;
			
		case Enum.INCREASE_ITEM.EXTRA_DAMAGE			:
			str_Name	= Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageIncreaseExtraAttack);
			break;
			
		case Enum.INCREASE_ITEM.EXTRA_CRITICAL_DMG		:
			str_Name	= Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageIncreaseExtraCriticalDmg);
			break;
			
		case Enum.INCREASE_ITEM.EXTRA_CRITICAL_RATE		:
			str_Name	= Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageIncreaseExtraCriticalRate);
			break;
			
		case Enum.INCREASE_ITEM.EXTRA_STAMINA			:
			str_Name	= Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageIncreaseExtraStamina);
			break;
			
		case Enum.INCREASE_ITEM.EXTRA_RANGE				:
			str_Name	= Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageIncreaseExtraRange);
			break;
		}

		return str_Name;
	}
}
