/*
 * A Unity list row that either shows one level-milestone reward or works as a split header with a
 * localized label. Initialize maps the reward item to a reward kind and amount, then sets the
 * clear threshold and title, then builds the reward description, then refreshes progress. That
 * order matters: the description reads the kind and amount, and the progress bar divides by the
 * threshold. Claimed rewards are kept as enum-name strings in the shared
 * AddOnDataManager.GET_REWARD.m_lstGetReward list, which drives both the claim check and the
 * progress display. Claiming records the name, refreshes the row, then grants the reward through
 * DataManager or the referenced controllers.
 */
using UnityEngine;
using System.Collections.Generic;

public class Reward_ScrollItem : MonoBehaviour {

	[Header("Reference Class")]
	public GUIManager		m_cGUIManager;
	public SwordUpgrade_Ctrl m_cSwordUpgrade_Ctrl;
	public Gem_Ctrl			m_cGem_Ctrl;

	[Header("GUI")]
	public UILabel			m_lbTitle;
	public UILabel			m_lbRewardScript;
	public UILabel			m_lbBtnReward;
	public UILabel			m_lbSplit;
	public UILabel			m_lb_ClearValue;
	public UISlider			m_sdValue;
	public UITexture		m_texIcon;
	public UIButton			m_BtnGetReward;

	[Header("GAME OBJECT")]
	public GameObject		m_objReward_GUI;
	public GameObject		m_objSplit_GUI;

	/// <summary>
	/// Set only by Initialize; its ToString() name is the key stored in and compared against the
	/// claimed-reward list.
	/// </summary>
	Enum.REWARD_ITEM		m_nReward_Item;
	/// <summary>
	/// Stays NONE for any item that Init_Reward's switch does not map; the description then gets no
	/// suffix and Get_Reward grants nothing beyond the GUI refresh.
	/// </summary>
	public Enum.REWARD_KIND m_nReward_Kind;
	/// <summary>
	/// Current level read by Set_NowValue: the sword level for SWORD items, the top jewel level for
	/// JEWEL items.
	/// </summary>
	int						m_nNowValue;
	/// <summary>
	/// Threshold assigned in Init_Language_Title, not in Init_Reward; it equals the number in the
	/// item's enum name.
	/// </summary>
	int						m_nClearValue;
	/// <summary>
	/// Its meaning depends on the kind: a point count for GOLD and ABRASIVE, or levels to add for
	/// SWORD_DURATION and JEWEL_CAPACITY. Get_Reward never reads it for EQUIPMENT, SWORD_UPGRADE or
	/// JEWEL_COPY.
	/// </summary>
	int						m_nReward;
	/// <summary>
	/// Language ID of the header text; only Initialize_Split sets it to a real ID.
	/// </summary>
	string					m_str_SplitID;

	public void Initialize(Enum.REWARD_ITEM nReward_Item)
	{
		m_nReward_Item		= nReward_Item;
		m_nReward_Kind		= Enum.REWARD_KIND.NONE;
		m_str_SplitID		= string.Empty;
		Init_Reward();
		Init_Language_Title();
		Init_Language_Script();
		// Must come after Init_Language_Title, because the progress ratio divides by
		// m_nClearValue, which that call assigns.
		Update_Value();

		m_objReward_GUI.SetActive(true);
		m_objSplit_GUI.SetActive(false);
	}

	/// <summary>
	/// Turns the row into a header only; the reward fields keep whatever they held before.
	/// </summary>
	public void Initialize_Split(string Lang_ID)
	{
		m_str_SplitID		= Lang_ID;
		m_objReward_GUI.SetActive(false);
		m_objSplit_GUI.SetActive(true);

		m_lbSplit.text		= Language_Data.Req_Get_Language_GUI (m_str_SplitID);
	}

	/// <summary>
	/// Re-localizes the title and description after a language change, without recomputing the
	/// reward or progress.
	/// </summary>
	public void Init_Language()
	{
		Init_Language_Title();
		Init_Language_Script();
	}

	/// <summary>
	/// Header counterpart of Init_Language; it reuses the ID stored by Initialize_Split.
	/// </summary>
	public void Init_SplitLanguage()
	{
		m_lbSplit.text		= Language_Data.Req_Get_Language_GUI (m_str_SplitID);
	}

	void Init_Reward()
	{
		// Example: SWORD_LV_15 yields GOLD with 100000, and Get_Reward later passes 100000 to
		// DataManager.Update_GoldPoint.
		switch(m_nReward_Item)
		{
			case Enum.REWARD_ITEM.SWORD_LV_10:
				m_nReward_Kind		= Enum.REWARD_KIND.ABRASIVE;
				m_nReward			= 50;
				break;
			case Enum.REWARD_ITEM.SWORD_LV_15:
				m_nReward_Kind		= Enum.REWARD_KIND.GOLD;
				m_nReward			= 100000;
				break;
			case Enum.REWARD_ITEM.SWORD_LV_20:
				m_nReward_Kind		= Enum.REWARD_KIND.SWORD_UPGRADE;
				m_nReward			= 1;
				break;
			case Enum.REWARD_ITEM.SWORD_LV_25:
				m_nReward_Kind		= Enum.REWARD_KIND.GOLD;
				m_nReward			= 250000;
				break;
			case Enum.REWARD_ITEM.SWORD_LV_30:
				m_nReward_Kind		= Enum.REWARD_KIND.ABRASIVE;
				m_nReward			= 100;
				break;
			case Enum.REWARD_ITEM.SWORD_LV_40:
				m_nReward_Kind		= Enum.REWARD_KIND.EQUIPMENT;
				m_nReward			= 1;
				break;
			case Enum.REWARD_ITEM.SWORD_LV_50:
				m_nReward_Kind		= Enum.REWARD_KIND.SWORD_UPGRADE;
				m_nReward			= 1;
				break;

			case Enum.REWARD_ITEM.JEWEL_LV_5:
				m_nReward_Kind		= Enum.REWARD_KIND.ABRASIVE;
				m_nReward			= 50;
				break;
			case Enum.REWARD_ITEM.JEWEL_LV_7:
				m_nReward_Kind		= Enum.REWARD_KIND.JEWEL_CAPACITY;
				m_nReward			= 1;
				break;
			case Enum.REWARD_ITEM.JEWEL_LV_10:
				m_nReward_Kind		= Enum.REWARD_KIND.JEWEL_COPY;
				m_nReward			= 1;
				break;
			case Enum.REWARD_ITEM.JEWEL_LV_13:
				m_nReward_Kind		= Enum.REWARD_KIND.EQUIPMENT;
				m_nReward			= 1;
				break;
			case Enum.REWARD_ITEM.JEWEL_LV_15:
				m_nReward_Kind		= Enum.REWARD_KIND.SWORD_DURATION;
				// Adds 2 stamina levels when claimed; Get_Reward clamps the result to the table's
				// last index.
				m_nReward			= 2;
				break;
			case Enum.REWARD_ITEM.JEWEL_LV_17:
				m_nReward_Kind		= Enum.REWARD_KIND.JEWEL_COPY;
				m_nReward			= 1;
				break;
		}
	}

	void Init_Language_Title()
	{
		// On claimed rows Update_Value replaces this label with "-". After Init_Language, such a
		// row shows this text again until Req_Update_Value runs.
		m_lbBtnReward.text		= Language_Data.Req_Get_Language_GUI ("ID_MISSION_GET");

		string str_Lang			= string.Empty;

		// Each case inserts its threshold into a shared template; for example, JEWEL_LV_13 sets 13
		// and inserts "13" into the jewel template.
		switch(m_nReward_Item)
		{
			case Enum.REWARD_ITEM.SWORD_LV_10:
				m_nClearValue	= 10;
				str_Lang		= Language_Data.Req_Get_Language_GUI ("ID_REWARD_SWORD_LV_CLEAR");
				m_lbTitle.text	= Language_Data.Req_Insert_Numver (str_Lang, m_nClearValue.ToString ());
				break;
			case Enum.REWARD_ITEM.SWORD_LV_15:
				m_nClearValue	= 15;
				str_Lang		= Language_Data.Req_Get_Language_GUI ("ID_REWARD_SWORD_LV_CLEAR");
				m_lbTitle.text	= Language_Data.Req_Insert_Numver (str_Lang, m_nClearValue.ToString ());
				break;
			case Enum.REWARD_ITEM.SWORD_LV_20:
				m_nClearValue	= 20;
				str_Lang		= Language_Data.Req_Get_Language_GUI ("ID_REWARD_SWORD_LV_CLEAR");
				m_lbTitle.text	= Language_Data.Req_Insert_Numver (str_Lang, m_nClearValue.ToString ());
				break;
			case Enum.REWARD_ITEM.SWORD_LV_25:
				m_nClearValue	= 25;
				str_Lang		= Language_Data.Req_Get_Language_GUI ("ID_REWARD_SWORD_LV_CLEAR");
				m_lbTitle.text	= Language_Data.Req_Insert_Numver (str_Lang, m_nClearValue.ToString ());
				break;
			case Enum.REWARD_ITEM.SWORD_LV_30:
				m_nClearValue	= 30;
				str_Lang		= Language_Data.Req_Get_Language_GUI ("ID_REWARD_SWORD_LV_CLEAR");
				m_lbTitle.text	= Language_Data.Req_Insert_Numver (str_Lang, m_nClearValue.ToString ());
				break;
			case Enum.REWARD_ITEM.SWORD_LV_40:
				m_nClearValue	= 40;
				str_Lang		= Language_Data.Req_Get_Language_GUI ("ID_REWARD_SWORD_LV_CLEAR");
				m_lbTitle.text	= Language_Data.Req_Insert_Numver (str_Lang, m_nClearValue.ToString ());
				break;
			case Enum.REWARD_ITEM.SWORD_LV_50:
				m_nClearValue	= 50;
				str_Lang		= Language_Data.Req_Get_Language_GUI ("ID_REWARD_SWORD_LV_CLEAR");
				m_lbTitle.text	= Language_Data.Req_Insert_Numver (str_Lang, m_nClearValue.ToString ());
				break;



			case Enum.REWARD_ITEM.JEWEL_LV_5:
				m_nClearValue	= 5;
				str_Lang		= Language_Data.Req_Get_Language_GUI ("ID_REWARD_JEWEL_LV_CLEAR");
				m_lbTitle.text	= Language_Data.Req_Insert_Numver (str_Lang, m_nClearValue.ToString ());
				break;
			case Enum.REWARD_ITEM.JEWEL_LV_7:
				m_nClearValue	= 7;
				str_Lang		= Language_Data.Req_Get_Language_GUI ("ID_REWARD_JEWEL_LV_CLEAR");
				m_lbTitle.text	= Language_Data.Req_Insert_Numver (str_Lang, m_nClearValue.ToString ());
				break;
			case Enum.REWARD_ITEM.JEWEL_LV_10:
				m_nClearValue	= 10;
				str_Lang		= Language_Data.Req_Get_Language_GUI ("ID_REWARD_JEWEL_LV_CLEAR");
				m_lbTitle.text	= Language_Data.Req_Insert_Numver (str_Lang, m_nClearValue.ToString ());
				break;
			case Enum.REWARD_ITEM.JEWEL_LV_13:
				m_nClearValue	= 13;
				str_Lang		= Language_Data.Req_Get_Language_GUI ("ID_REWARD_JEWEL_LV_CLEAR");
				m_lbTitle.text	= Language_Data.Req_Insert_Numver (str_Lang, m_nClearValue.ToString ());
				break;
			case Enum.REWARD_ITEM.JEWEL_LV_15:
				m_nClearValue	= 15;
				str_Lang		= Language_Data.Req_Get_Language_GUI ("ID_REWARD_JEWEL_LV_CLEAR");
				m_lbTitle.text	= Language_Data.Req_Insert_Numver (str_Lang, m_nClearValue.ToString ());
				break;
			case Enum.REWARD_ITEM.JEWEL_LV_17:
				m_nClearValue	= 17;
				str_Lang		= Language_Data.Req_Get_Language_GUI ("ID_REWARD_JEWEL_LV_CLEAR");
				m_lbTitle.text	= Language_Data.Req_Insert_Numver (str_Lang, m_nClearValue.ToString ());
				break;
		}
	}

	void Init_Language_Script()
	{
		// The result is the reward label plus a kind-specific suffix. For example, GOLD with
		// 250000 becomes the label followed by ": <gold name> 250000".
		string lang_Reward	= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_REWARD");
		string str_content	= string.Empty;

		switch(m_nReward_Kind)
		{
			case Enum.REWARD_KIND.GOLD: 	
				lang_Reward		+= string.Format (": {0} {1}", Language_Data.Req_Get_Language_GUI ("ID_GOLD")
					                            ,m_nReward);
				break;
			case Enum.REWARD_KIND.ABRASIVE: 
				lang_Reward		+= string.Format (": {0} {1}", Language_Data.Req_Get_Language_GUI ("ID_ABRASIVE")
					                    		,m_nReward);
				break;
			case Enum.REWARD_KIND.EQUIPMENT:
				lang_Reward		+= string.Format (": {0}", Language_Data.Req_Get_Language_GUI ("ID_SPLIT_EQUIPMENT"));
				break;
			case Enum.REWARD_KIND.SWORD_UPGRADE:
				lang_Reward		+= string.Format (": {0}", Language_Data.Req_Get_Language_GUI ("ID_SHOP_SWORD_UPGRADE"));
				break;
			case Enum.REWARD_KIND.JEWEL_COPY:
				lang_Reward		+= string.Format (": {0}", Language_Data.Req_Get_Language_GUI ("ID_SHOP_JEWEL_SLOT_COPY"));
				break;
			case Enum.REWARD_KIND.SWORD_DURATION: 
				// The reward amount is inserted into the template, so a value of 2 reads as an
				// increase of 2.
				str_content		= Language_Data.Req_Get_Language_GUI ("ID_REWARD_SWORD_LV_INCREASE");
				str_content		= Language_Data.Req_Insert_Numver (str_content, m_nReward.ToString());
				lang_Reward		+= string.Format (": {0}", str_content);
				break;
			case Enum.REWARD_KIND.JEWEL_CAPACITY: 
				str_content		= Language_Data.Req_Get_Language_GUI ("ID_REWARD_JEWEL_LV_INCREASE");
				str_content		= Language_Data.Req_Insert_Numver (str_content, m_nReward.ToString());
				lang_Reward		+= string.Format (": {0}", str_content);
				break;
		}

		m_lbRewardScript.text		= lang_Reward;
	}

	/// <summary>
	/// Returns true only when the reward is unclaimed and the bar is full, that is, when the claim
	/// button is enabled.
	/// </summary>
	public bool Req_Update_Value()
	{
		return Update_Value ();
	}

	public void Evt_Btn_GetReward()
	{
		// Stops a second claim even if the button is triggered again.
		if (Check_Already_GetReward ())
			return;

		// Recorded before granting, so the Update_Value call that follows takes the claimed branch
		// and disables the button.
		AddOnDataManager.GET_REWARD.m_lstGetReward.Add (m_nReward_Item.ToString ());
		Update_Value ();

		// Runs after the row refresh, so the grant's own DataManager.Update_GUI happens last.
		Get_Reward();

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	/// <summary>
	/// Refreshes the label, slider, button and icon from the claimed list and the current level. It
	/// returns whether the button ends up enabled.
	/// </summary>
	bool Update_Value()
	{
		// Once claimed, the row shows the live value beside a full bar.
		if (Check_Already_GetReward ()) 
		{
			Set_NowValue();
			m_lbBtnReward.text			= "-";
			m_BtnGetReward.isEnabled	= false;
			m_lb_ClearValue.text		= string.Format("{0} / {1}", m_nNowValue, m_nClearValue);
			// Claimed rows always show a full bar, whatever the current level is.
			m_sdValue.value				= 1f;
			m_texIcon.color				= Color.gray;
		}
		else 
		{
			Set_NowValue();
			m_lb_ClearValue.text		= string.Format("{0} / {1}", m_nNowValue, m_nClearValue);
			// Example: level 12 of 15 gives 0.8, so the button stays disabled; level 15 or above
			// gives at least 1.0 and enables it.
			m_sdValue.value				= (float)m_nNowValue / (float)m_nClearValue;
			if(m_sdValue.value >= 1f)
				m_BtnGetReward.isEnabled = true;
			else
				m_BtnGetReward.isEnabled = false;
		}


		return m_BtnGetReward.isEnabled;
	}

	/// <summary>
	/// Applies the reward for m_nReward_Kind and then refreshes the GUI; no case in the switch runs
	/// for NONE.
	/// </summary>
	void Get_Reward()
	{
		switch (m_nReward_Kind) 
		{
			case Enum.REWARD_KIND.GOLD:				DataManager.Update_GoldPoint (m_nReward);			break;
			case Enum.REWARD_KIND.ABRASIVE:			DataManager.Update_AbrasivePoint (m_nReward);		break;
			case Enum.REWARD_KIND.EQUIPMENT:		Get_Equipment ();									break;
			case Enum.REWARD_KIND.SWORD_UPGRADE:	
			{
				// Evt_Btn_Upgrade is called only from the gem-upgrade state, before the shop
				// closes and the sword levels up. The jewel-copy case below does the same from the
				// sword-upgrade state.
				if(DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE)
					m_cGUIManager.Evt_Btn_Upgrade();

				m_cGUIManager.Req_Shop_ClosePage();
				m_cSwordUpgrade_Ctrl.Req_Sword_LevelUp();
			}																								break;
			case Enum.REWARD_KIND.JEWEL_COPY:		
			{
				if(DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
					m_cGUIManager.Evt_Btn_Upgrade();

				m_cGUIManager.Req_Shop_ClosePage();

				m_cGem_Ctrl.Req_Jewel_Copy();
			}																								break;
			case Enum.REWARD_KIND.SWORD_DURATION:	
			{
				// Clamped to the table's last index. Example: level 5 + 2 = 7 with a 6-entry table
				// (last index 5) stores 5; with a 20-entry table it stores 7.
				int nNext 				= DataManager.Sword_Data.nStamina_Level + m_nReward;
	
				if(nNext < Table_Data.m_lstSWORD_Increase_Stamina.Count-1)
					DataManager.Sword_Data.nStamina_Level	= nNext;
				else
					DataManager.Sword_Data.nStamina_Level	= Table_Data.m_lstSWORD_Increase_Stamina.Count-1;

				// Recomputes the values derived from the new stamina level.
				DataManager.Set_Sword_Increase_Value();
			}																								break;
			case Enum.REWARD_KIND.JEWEL_CAPACITY:	
			{
				// Same clamp as the stamina case, against the capacity table's last index.
				int nNext 				= DataManager.Skill_Data.nCapacity_Max_LV + m_nReward;
				if(nNext < Table_Data.m_lstJewelSkill_Capacity.Count-1)
					DataManager.Skill_Data.nCapacity_Max_LV	= nNext;
				else
					DataManager.Skill_Data.nCapacity_Max_LV	= Table_Data.m_lstJewelSkill_Capacity.Count-1;

				// Recomputes the values derived from the new capacity level.
				DataManager.Set_Skill_Increase_Value();
			}																								break;
		}

		DataManager.Update_GUI ();
	}

	/// <summary>
	/// Item values not listed in the switch leave m_nNowValue unchanged from its previous value.
	/// </summary>
	void Set_NowValue()
	{
		switch(m_nReward_Item)
		{
			case Enum.REWARD_ITEM.SWORD_LV_10:
			case Enum.REWARD_ITEM.SWORD_LV_15:
			case Enum.REWARD_ITEM.SWORD_LV_20:
			case Enum.REWARD_ITEM.SWORD_LV_25:
			case Enum.REWARD_ITEM.SWORD_LV_30:
			case Enum.REWARD_ITEM.SWORD_LV_40:
			case Enum.REWARD_ITEM.SWORD_LV_50:
				m_nNowValue		= DataManager.Sword_Value.nLevel;
				break;

			case Enum.REWARD_ITEM.JEWEL_LV_5:
			case Enum.REWARD_ITEM.JEWEL_LV_7:
			case Enum.REWARD_ITEM.JEWEL_LV_10:
			case Enum.REWARD_ITEM.JEWEL_LV_13:
			case Enum.REWARD_ITEM.JEWEL_LV_15:
			case Enum.REWARD_ITEM.JEWEL_LV_17:
				m_nNowValue		= DataManager.Get_TopLevel_Jewel ();
				break;
		
		}
	}

	/// <summary>
	/// Linear scan by enum name; an empty list means nothing has been claimed.
	/// </summary>
	bool Check_Already_GetReward()
	{
		foreach(string str in AddOnDataManager.GET_REWARD.m_lstGetReward)
		{
			if(str == m_nReward_Item.ToString())
				return true;
		}

		return false;
	}

	/// <summary>
	/// Collects every equipment slot whose level is below its table's last index, picks one at
	/// random and raises it by one level.
	/// </summary>
	public void Get_Equipment()
	{
		List<Enum.EQUIPMENT_ITEM>	list_Equipment	= new List<Enum.EQUIPMENT_ITEM>();

		if(DataManager.Equipment_Data.nHelmet_LV < Table_Data.m_lstEquipment_Helmet.Count-1)
			list_Equipment.Add (Enum.EQUIPMENT_ITEM.HELMET);

		if(DataManager.Equipment_Data.nArmor_LV < Table_Data.m_lstEquipment_Armor.Count-1)
			list_Equipment.Add (Enum.EQUIPMENT_ITEM.ARMOR);

		if(DataManager.Equipment_Data.nGloves_LV < Table_Data.m_lstEquipment_Gloves.Count-1)
			list_Equipment.Add (Enum.EQUIPMENT_ITEM.GLOVES);

		if(DataManager.Equipment_Data.nBoots_LV < Table_Data.m_lstEquipment_Boots.Count-1)
			list_Equipment.Add (Enum.EQUIPMENT_ITEM.BOOTS);

		if(DataManager.Equipment_Data.nEarring_LV < Table_Data.m_lstEquipment_Earring.Count-1)
			list_Equipment.Add (Enum.EQUIPMENT_ITEM.EARRING);

		if(DataManager.Equipment_Data.nNecklace_LV < Table_Data.m_lstEquipment_Necklace.Count-1)
			list_Equipment.Add (Enum.EQUIPMENT_ITEM.NECKLACE);

		if(DataManager.Equipment_Data.nRing_LV < Table_Data.m_lstEquipment_Ring.Count-1)
			list_Equipment.Add (Enum.EQUIPMENT_ITEM.RING);
		
		// When every slot is already at its maximum, nothing is granted and Set_Equipment_Value is
		// skipped, yet the claim stays recorded.
		if(list_Equipment.Count == 0)
			return;
		
		// The int overload excludes the upper bound, so with 3 eligible slots this returns 0, 1 or
		// 2.
		int nRandom					= Random.RandomRange (0, list_Equipment.Count);

		switch(list_Equipment[nRandom])
		{
			case Enum.EQUIPMENT_ITEM.HELMET:
				DataManager.Equipment_Data.nHelmet_LV++;
				break;
			case Enum.EQUIPMENT_ITEM.ARMOR:
				DataManager.Equipment_Data.nArmor_LV++;
				break;
			case Enum.EQUIPMENT_ITEM.GLOVES:
				DataManager.Equipment_Data.nGloves_LV++;
				break;
			case Enum.EQUIPMENT_ITEM.BOOTS:
				DataManager.Equipment_Data.nBoots_LV++;
				break;
			case Enum.EQUIPMENT_ITEM.NECKLACE:
				DataManager.Equipment_Data.nNecklace_LV++;
				break;
			case Enum.EQUIPMENT_ITEM.EARRING:
				DataManager.Equipment_Data.nEarring_LV++;
				break;
			case Enum.EQUIPMENT_ITEM.RING:
				DataManager.Equipment_Data.nRing_LV++;
				break;
		}

		// Recomputes the equipment-derived values after the one-level increase.
		DataManager.Set_Equipment_Value ();
	}
}
