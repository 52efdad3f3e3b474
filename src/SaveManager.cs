/*
 * SaveData_All first turns the live Gem_Object list into Jewel_List entries, then copies every
 * persisted static of DataManager and AddOnDataManager into one SAVE_DATA and writes it as a
 * single JSON object. LoadData_All reads that object back and assigns each field to the same
 * static. The two methods and SAVE_DATA must list the same values in step, since only these
 * hand-written copies map them. DataManager.m_bCloudLoadDone_Quit is the shared flag that decides
 * whether a save happens at all.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

/// <summary>
/// The local save: every persisted value of DataManager and AddOnDataManager as JSON text in
/// persistentDataPath/SWORD_SAVE_DATA.dat, the file CloudManager uploads and replaces. The *_VALUE
/// structs and the gem bonus are not saved; Init_GameValue and the gem holes make them again.
/// </summary>
public static class SaveManager
{
	/// <summary>
	/// The leading slash is needed because the name is joined to persistentDataPath by plain string
	/// concatenation rather than Path.Combine.
	/// </summary>
	private const string SAVE_FILE_NAME = "/SWORD_SAVE_DATA.dat";

	/// <summary>
	/// System.Text.Json skips fields unless IncludeFields is set; SAVE_DATA holds only fields, so
	/// without it the file would hold an empty object and a load would bring back only defaults.
	/// </summary>
	private static readonly JsonSerializerOptions m_JsonOption = new JsonSerializerOptions { IncludeFields = true };

	/// <summary>
	/// The JSON property names are these field names: a renamed field is not found in an existing
	/// file and loads as its default, and a field the file lacks does the same.
	/// </summary>
	private class SAVE_DATA
	{
		// DataManager
		public DataManager.COOL_TIME Cool_Time;
		public DataManager.SKILL_BUFF Skill_Buff_State;
		public DataManager.POINT_DATA Point_Data;
		public DataManager.SWORD_DATA Sword_Data;
		public DataManager.SKILL_DATA Skill_Data;
		public DataManager.JEWEL_DATA Jewel_Data;
		public DataManager.EQUIPMENT_DATA Equipment_Data;
		public DataManager.SHOP_DATA Shop_Data;
		public DataManager.PVP_DATA PVP_Data;
		public DataManager.SETUP_DATA Setup_Data;
		public DataManager.JEWEL_LIST Jewel_List;
		public DataManager.ACHIEVEMENT_LIST Achievement_List;
		public DataManager.QUEST_LIST Quest_List;
		public DataManager.READER_BOARD ReaderBoard;
		public DataManager.UNLOCK UnLock;
		public DataManager.TUTORIAL Tutorial;

		// AddOnDataManager
		public bool bJEWEL_SLOT_OPEN;
		public bool bJEWEL_GROWTH_3;
		public bool bJEWEL_GROWTH_RATE;
		public bool bEXP_HAMMER;
		public bool bGOLD_HAMMER;
		public int nHUNT_ATTACK;
		public bool bHUNT_ATTACK_ON;
		public bool bREVIEW;
		public bool bSNS_SHARE;
		public AddOnDataManager.COUPON_LIST USED_COUPON;
		public AddOnDataManager.REWARD_LIST GET_REWARD;
		public AddOnDataManager.SALE_LIST POP_SALE;
		public AddOnDataManager.NOTICE_LIST WND_NOTICE;
		public AddOnDataManager.PURCHASE_TIME PURCHASE_TIMER;
		public AddOnDataManager.ATTACK_ALL_INFO ATTACK_ALL;
		public AddOnDataManager.TUTORIALWND_INFO TUTORIAL_WND;
		public SystemLanguage nLANGUAGE;
	}

	// Synchronous: CloudManager reads the file right after this returns. After a cloud load the file
	// holds the loaded game, and the old one in memory is not written over it.
	public static void SaveData_All()
	{
		// With the flag set nothing is gathered or written, so Jewel_List and the file both stay
		// as they are.
		if(DataManager.m_bCloudLoadDone_Quit)
			return;

		// The gems on the board are live objects; their values go back into Jewel_List, from which
		// Gem_Ctrl makes them again on the next start.
		DataManager.Jewel_List.m_lstJewelObjects = new List<DataManager.JEWEL_OBJECT>();
		// Each board gem becomes one entry, in the order of m_lstGemObject; an empty board saves
		// an empty list, and the list made fresh above keeps repeated saves from piling up
		// entries.
		foreach(Gem_Object gemObject in DataManager.m_lstGemObject)
		{
			// C# accepts the struct in Add only once each of its fields is assigned, so a field
			// added to JEWEL_OBJECT must be set here as well.
			DataManager.JEWEL_OBJECT jewelObject;
			jewelObject.m_nKind = gemObject.nGEM_KIND;
			jewelObject.m_nLevel = gemObject.nGEM_LEVEL;
			jewelObject.m_bEquiped = gemObject.bEQUIPED;
			jewelObject.m_nEquiped_IDX = gemObject.nEQUIPED_IDX;
			jewelObject.m_fEquiped_Bonus = gemObject.fEQUIPED_BONUS;
			DataManager.Jewel_List.m_lstJewelObjects.Add(jewelObject);
		}

		SAVE_DATA Data = new SAVE_DATA();

		// A new persisted value needs a field in SAVE_DATA, a copy here and the matching copy back
		// in LoadData_All; leaving out any one of them loses it on the next start.
		Data.Cool_Time = DataManager.Cool_Time;
		Data.Skill_Buff_State = DataManager.Skill_Buff_State;
		Data.Point_Data = DataManager.Point_Data;
		Data.Sword_Data = DataManager.Sword_Data;
		Data.Skill_Data = DataManager.Skill_Data;
		Data.Jewel_Data = DataManager.Jewel_Data;
		Data.Equipment_Data = DataManager.Equipment_Data;
		Data.Shop_Data = DataManager.Shop_Data;
		Data.PVP_Data = DataManager.PVP_Data;
		Data.Setup_Data = DataManager.Setup_Data;
		Data.Jewel_List = DataManager.Jewel_List;
		Data.Achievement_List = DataManager.Achievement_List;
		Data.Quest_List = DataManager.Quest_List;
		Data.ReaderBoard = DataManager.ReaderBoard;
		Data.UnLock = DataManager.UnLock;
		Data.Tutorial = DataManager.Tutorial;

		Data.bJEWEL_SLOT_OPEN = AddOnDataManager.bJEWEL_SLOT_OPEN;
		Data.bJEWEL_GROWTH_3 = AddOnDataManager.bJEWEL_GROWTH_3;
		Data.bJEWEL_GROWTH_RATE = AddOnDataManager.bJEWEL_GROWTH_RATE;
		Data.bEXP_HAMMER = AddOnDataManager.bEXP_HAMMER;
		Data.bGOLD_HAMMER = AddOnDataManager.bGOLD_HAMMER;
		Data.nHUNT_ATTACK = AddOnDataManager.nHUNT_ATTACK;
		Data.bHUNT_ATTACK_ON = AddOnDataManager.bHUNT_ATTACK_ON;
		Data.bREVIEW = AddOnDataManager.bREVIEW;
		Data.bSNS_SHARE = AddOnDataManager.bSNS_SHARE;
		Data.USED_COUPON = AddOnDataManager.USED_COUPON;
		Data.GET_REWARD = AddOnDataManager.GET_REWARD;
		Data.POP_SALE = AddOnDataManager.POP_SALE;
		Data.WND_NOTICE = AddOnDataManager.WND_NOTICE;
		Data.PURCHASE_TIMER = AddOnDataManager.PURCHASE_TIMER;
		Data.ATTACK_ALL = AddOnDataManager.ATTACK_ALL;
		Data.TUTORIAL_WND = AddOnDataManager.TUTORIAL_WND;
		// nLANGUAGE is written as its numeric SystemLanguage value, since m_JsonOption sets no
		// string enum converter.
		Data.nLANGUAGE = AddOnDataManager.nLANGUAGE;

		// WriteAllText creates or fully replaces the file; an IO error throws out of this method
		// after Jewel_List has already been rebuilt.
		File.WriteAllText(Application.persistentDataPath + SAVE_FILE_NAME, JsonSerializer.Serialize(Data, m_JsonOption));
	}

	// Returns false when there is no save yet; the values of Init_GameData then stay.
	public static bool LoadData_All()
	{
		string strPath = Application.persistentDataPath + SAVE_FILE_NAME;

		// With no file the statics keep what DataManager.Init_GameData and
		// AddOnDataManager.Init_GameData set before this call in MainManager.Start.
		if(!File.Exists(strPath))
			return false;

		// Text that is not valid JSON makes Deserialize throw JsonException, and the literal null
		// returns a null Data, which throws on the next line. Fields absent from the file keep the
		// default of a new SAVE_DATA, and the assignments below copy those defaults over the
		// Init_GameData values without any merge.
		SAVE_DATA Data = JsonSerializer.Deserialize<SAVE_DATA>(File.ReadAllText(strPath), m_JsonOption);

		DataManager.Cool_Time = Data.Cool_Time;
		DataManager.Skill_Buff_State = Data.Skill_Buff_State;
		DataManager.Point_Data = Data.Point_Data;
		DataManager.Sword_Data = Data.Sword_Data;
		DataManager.Skill_Data = Data.Skill_Data;
		DataManager.Jewel_Data = Data.Jewel_Data;
		DataManager.Equipment_Data = Data.Equipment_Data;
		DataManager.Shop_Data = Data.Shop_Data;
		DataManager.PVP_Data = Data.PVP_Data;
		DataManager.Setup_Data = Data.Setup_Data;
		DataManager.Jewel_List = Data.Jewel_List;
		DataManager.Achievement_List = Data.Achievement_List;
		DataManager.Quest_List = Data.Quest_List;
		DataManager.ReaderBoard = Data.ReaderBoard;
		DataManager.UnLock = Data.UnLock;
		DataManager.Tutorial = Data.Tutorial;

		AddOnDataManager.bJEWEL_SLOT_OPEN = Data.bJEWEL_SLOT_OPEN;
		AddOnDataManager.bJEWEL_GROWTH_3 = Data.bJEWEL_GROWTH_3;
		AddOnDataManager.bJEWEL_GROWTH_RATE = Data.bJEWEL_GROWTH_RATE;
		AddOnDataManager.bEXP_HAMMER = Data.bEXP_HAMMER;
		AddOnDataManager.bGOLD_HAMMER = Data.bGOLD_HAMMER;
		AddOnDataManager.nHUNT_ATTACK = Data.nHUNT_ATTACK;
		AddOnDataManager.bHUNT_ATTACK_ON = Data.bHUNT_ATTACK_ON;
		AddOnDataManager.bREVIEW = Data.bREVIEW;
		AddOnDataManager.bSNS_SHARE = Data.bSNS_SHARE;
		AddOnDataManager.USED_COUPON = Data.USED_COUPON;
		AddOnDataManager.GET_REWARD = Data.GET_REWARD;
		AddOnDataManager.POP_SALE = Data.POP_SALE;
		AddOnDataManager.WND_NOTICE = Data.WND_NOTICE;
		AddOnDataManager.PURCHASE_TIMER = Data.PURCHASE_TIMER;
		AddOnDataManager.ATTACK_ALL = Data.ATTACK_ALL;
		AddOnDataManager.TUTORIAL_WND = Data.TUTORIAL_WND;
		AddOnDataManager.nLANGUAGE = Data.nLANGUAGE;

		return true;
	}
}
