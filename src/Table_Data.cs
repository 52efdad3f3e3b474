/*
 * Load fills every static table of this class: Read_Rows turns a TextAsset into rows of
 * tab-separated cells, and a loop per table, or one of the shared loaders for tables of the same
 * shape, parses each cell by column position into a struct and appends it. Integers go through
 * int.Parse and decimals through To_Float. A missing asset or a malformed cell throws and stops
 * Load there, leaving every later table unset. The language files are read last, into lists and a
 * dictionary owned by Language_Data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The game's data tables. Load reads them from Resources/Table and the texts from
/// Resources/Language (tab-separated text, first line a header of field names) and fills
/// Language_Data, whose Initialize must have run first.
/// </summary>
public static class Table_Data{
	/// <summary>
	/// Cells are matched to fields by position, never by the header names, so the columns of the
	/// SWORD_LEVEL table must stay in this field order.
	/// </summary>
	public struct SWORD_LEVEL{
		public int nLevel;
		public string strImage;
		public int nDamage;
		public int nCritical_Dmg;
		public float fCritical_Rate;
		public float fStamina;
		public int nEXP;					// EXP needed to reach this level
		public int nAttackAll_Damage;
	}
	
	// Row n holds the value at level n and the price of reaching level n.
	public struct INCREASE_ITEM{
		public string strName;
		public float fValue;
		public int nPrice;
	}
	
	/// <summary>
	/// Two value columns follow the name; Load_Equipment reads both as decimals.
	/// </summary>
	public struct EQUIPMENT_ITEM{
		public string strName;
		public float fValue_1;
		public float fValue_2;
	}
	
	/// <summary>
	/// One BossStage row per entry, in file order, with integer columns only.
	/// </summary>
	public struct BOSS_STAGE{
		public int nGold;
		public int nAbresive;
		public int nCoolTime;				// seconds
	}
	
	/// <summary>
	/// Boss_1, Boss_3, Boss_4 and Boss_5 are each one struct filled from the first data row of its
	/// table.
	/// </summary>
	public struct BOSS_1{
		public int nTotal;
		public int nCount_Min;
		public int nCount_Max;
		public float fDelay_Min;
		public float fDelay_Max;
	}
	
	public struct BOSS_3{
		public int nTotal;
		public int nCount_Min;
		public int nCount_Max;
		public float fDelay_Min;
		public float fDelay_Max;
		public int nTrap_Min;
		public int nTrap_Max;
	}
	
	public struct BOSS_4{
		public int nBossHP;
		public float fWeak_Delay_Min;
		public float fWeak_Delay_Max;
		public float fBonusDamage_Rate;
		public int nWeak_Make_Rate;
		public float fWeak_Keep_Min;
		public float fWeak_Keep_Max;
	}
	
	public struct BOSS_5{
		public int nBossHP;
		public float fExplo_Delay_Time;
		public int nFire_Count_Min;
		public int nFire_Count_Max;
		public float fFire_Time_Min;
		public float fFire_Time_Max;
	}
	
	public struct COUPON{
		public int nIDX;
		public string strUpper;
		public string strLower;
		public int nEnable;
		public int nGold;
		public int nAbrasive;
	}
	
	public struct FEVER_JEWEL{
		public int Exp;
	}
	
	/// <summary>
	/// The monster column holds a comma-separated list, so each row may hold a different number of
	/// ids.
	/// </summary>
	public struct HUNT_STAGE{
		public string strImage;
		public int[] arrMonster_IDX;		// monster ids from 1, 0 = empty
	}
	
	public struct MONSTER{
		public int nHP;
		public int nGold;
	}
	
	public struct JEWEL_DAMAGE{
		public int nDamage_Min;
		public int nDamage_Max;
		public int nGold;
	}
	
	public struct JEWEL_CRITICAL_DMG{
		public int nCritical_Dmg_Min;
		public int nCritical_Dmg_Max;
		public int nGold;
	}
	
	public struct JEWEL_CRITICAL_RATE{
		public float fCritical_Rate_Min;
		public float fCritical_Rate_Max;
		public int nGold;
	}
	
	public struct QUEST{
		public int ClearValue;
		public int GemPoint;
	}
	
	/// <summary>
	/// The list index is the row position in the file; nLevel is read from column 0 but never
	/// compared with that index.
	/// </summary>
	public static List<SWORD_LEVEL> m_lstSWORD_LEVEL;
	
	/// <summary>
	/// Each INCREASE_ITEM list comes from its own table through Load_Increase and is made anew on
	/// each Load.
	/// </summary>
	public static List<INCREASE_ITEM> m_lstSWORD_Increase_Attack;
	public static List<INCREASE_ITEM> m_lstSWORD_Increase_CD;
	public static List<INCREASE_ITEM> m_lstSWORD_Increase_CR;
	public static List<INCREASE_ITEM> m_lstSWORD_Increase_Stamina;
	public static List<INCREASE_ITEM> m_lstSWORD_Increase_Range;
	
	public static List<INCREASE_ITEM> m_lstSWORD_Extra_Attack;
	public static List<INCREASE_ITEM> m_lstSWORD_Extra_CD;
	public static List<INCREASE_ITEM> m_lstSWORD_Extra_CR;
	public static List<INCREASE_ITEM> m_lstSWORD_Extra_Stamina;
	public static List<INCREASE_ITEM> m_lstSWORD_Extra_Range;
	
	public static List<INCREASE_ITEM> m_lstSword_AutoEnchant_Time;
	public static List<INCREASE_ITEM> m_lstSword_AutoEnchant_Hunt;
	public static List<INCREASE_ITEM> m_lstSword_AutoEnchant_Rate;
	
	public static List<INCREASE_ITEM> m_lstJewelSkill_Drop;
	public static List<INCREASE_ITEM> m_lstJewelSkill_Combine;
	public static List<INCREASE_ITEM> m_lstJewelSkill_Abrasive;
	public static List<INCREASE_ITEM> m_lstJewelSkill_Number;
	public static List<INCREASE_ITEM> m_lstJewelSkill_Recharge;
	public static List<INCREASE_ITEM> m_lstJewelSkill_Capacity;
	public static List<INCREASE_ITEM> m_lstJewelSkill_Growth;
	
	public static List<INCREASE_ITEM> m_lstAttackAll_Skill;
	
	/// <summary>
	/// The equipment lists share the three-column shape read by Load_Equipment.
	/// </summary>
	public static List<EQUIPMENT_ITEM> m_lstEquipment_Helmet;
	public static List<EQUIPMENT_ITEM> m_lstEquipment_Armor;
	public static List<EQUIPMENT_ITEM> m_lstEquipment_Gloves;
	public static List<EQUIPMENT_ITEM> m_lstEquipment_Boots;
	public static List<EQUIPMENT_ITEM> m_lstEquipment_Necklace;
	public static List<EQUIPMENT_ITEM> m_lstEquipment_Earring;
	public static List<EQUIPMENT_ITEM> m_lstEquipment_Ring;
	
	public static List<BOSS_STAGE> m_lstBossStage;
	/// <summary>
	/// Struct fields, so Load writes into them in place; until Load runs every member is zero or
	/// null.
	/// </summary>
	public static BOSS_1 m_stBoss_1;
	public static BOSS_3 m_stBoss_3;
	public static BOSS_4 m_stBoss_4;
	public static BOSS_5 m_stBoss_5;
	
	public static List<COUPON> m_lstCoupon;
	public static List<FEVER_JEWEL> m_lstFeverJewel;
	public static List<HUNT_STAGE> m_lstHuntStage;
	public static List<MONSTER> m_lstMonster;
	
	public static List<JEWEL_DAMAGE> m_lstJEWEL_Damage;
	public static List<JEWEL_CRITICAL_DMG> m_lstJEWEL_Critical_Dmg;
	public static List<JEWEL_CRITICAL_RATE> m_lstJEWEL_Critical_Rate;
	
	public static List<QUEST> m_lstQuest;
	
	
	/// <summary>
	/// Every table list here is made anew, but Load_Language appends to Language_Data's lists, so a
	/// second call would hold each language row twice while the GUI dictionary just has its entries
	/// replaced.
	/// </summary>
	public static void Load(){
		m_lstSWORD_LEVEL = new List<SWORD_LEVEL>();
		foreach(string[] arr in Read_Rows("Table/SWORD_LEVEL")){
			SWORD_LEVEL st;
			// A row with fewer than eight cells throws IndexOutOfRangeException; cells past the
			// eighth are ignored.
			st.nLevel = int.Parse(arr[0]);
			st.strImage = arr[1];
			st.nDamage = int.Parse(arr[2]);
			st.nCritical_Dmg = int.Parse(arr[3]);
			// To_Float reads "0.5" as 0.5 whatever the device culture, while int.Parse uses the
			// current culture.
			st.fCritical_Rate = To_Float(arr[4]);
			st.fStamina = To_Float(arr[5]);
			st.nEXP = int.Parse(arr[6]);
			st.nAttackAll_Damage = int.Parse(arr[7]);
			m_lstSWORD_LEVEL.Add(st);
		}
		
		// Five base and five extra sword tables, all of the name, value and price shape.
		m_lstSWORD_Increase_Attack = Load_Increase("Table/SWORD_Increase_Attack");
		m_lstSWORD_Increase_CD = Load_Increase("Table/SWORD_Increase_CD");
		m_lstSWORD_Increase_CR = Load_Increase("Table/SWORD_Increase_CR");
		m_lstSWORD_Increase_Stamina = Load_Increase("Table/SWORD_Increase_Stamina");
		m_lstSWORD_Increase_Range = Load_Increase("Table/SWORD_Increase_Range");
		
		m_lstSWORD_Extra_Attack = Load_Increase("Table/SWORD_Extra_Attack");
		m_lstSWORD_Extra_CD = Load_Increase("Table/SWORD_Extra_CD");
		m_lstSWORD_Extra_CR = Load_Increase("Table/SWORD_Extra_CR");
		m_lstSWORD_Extra_Stamina = Load_Increase("Table/SWORD_Extra_Stamina");
		m_lstSWORD_Extra_Range = Load_Increase("Table/SWORD_Extra_Range");
		
		m_lstSword_AutoEnchant_Time = Load_Increase("Table/Sword_AutoEnchant_Time");
		m_lstSword_AutoEnchant_Hunt = Load_Increase("Table/Sword_AutoEnchant_Hunt");
		m_lstSword_AutoEnchant_Rate = Load_Increase("Table/Sword_AutoEnchant_Rate");
		
		m_lstJewelSkill_Drop = Load_Increase("Table/JewelSkill_Drop");
		m_lstJewelSkill_Combine = Load_Increase("Table/JewelSkill_Combine");
		m_lstJewelSkill_Abrasive = Load_Increase("Table/JewelSkill_Abrasive");
		m_lstJewelSkill_Number = Load_Increase("Table/JewelSkill_Number");
		m_lstJewelSkill_Recharge = Load_Increase("Table/JewelSkill_Recharge");
		m_lstJewelSkill_Capacity = Load_Increase("Table/JewelSkill_Capacity");
		m_lstJewelSkill_Growth = Load_Increase("Table/JewelSkill_Growth");
		
		m_lstAttackAll_Skill = Load_Increase("Table/AttackAll_Skill");
		
		m_lstEquipment_Helmet = Load_Equipment("Table/Equipment_Helmet");
		m_lstEquipment_Armor = Load_Equipment("Table/Equipment_Armor");
		m_lstEquipment_Gloves = Load_Equipment("Table/Equipment_Gloves");
		m_lstEquipment_Boots = Load_Equipment("Table/Equipment_Boots");
		m_lstEquipment_Necklace = Load_Equipment("Table/Equipment_Necklace");
		m_lstEquipment_Earring = Load_Equipment("Table/Equipment_Earring");
		m_lstEquipment_Ring = Load_Equipment("Table/Equipment_Ring");
		
		m_lstBossStage = new List<BOSS_STAGE>();
		// Rows are appended in file order, so list index n is the nth data row.
		foreach(string[] arr in Read_Rows("Table/BossStage")){
			BOSS_STAGE st;
			st.nGold = int.Parse(arr[0]);
			st.nAbresive = int.Parse(arr[1]);
			st.nCoolTime = int.Parse(arr[2]);
			m_lstBossStage.Add(st);
		}
		
		// The boss tables hold one row each.
		string[] arrBoss = Read_Rows("Table/Boss_1")[0];
		// Read_Rows(...)[0] above takes the first data row only; a boss table with no data row
		// throws ArgumentOutOfRangeException before any field is set.
		m_stBoss_1.nTotal = int.Parse(arrBoss[0]);
		m_stBoss_1.nCount_Min = int.Parse(arrBoss[1]);
		m_stBoss_1.nCount_Max = int.Parse(arrBoss[2]);
		m_stBoss_1.fDelay_Min = To_Float(arrBoss[3]);
		m_stBoss_1.fDelay_Max = To_Float(arrBoss[4]);
		
		// arrBoss is reused; each boss table replaces the previous row and is read by its own
		// column layout.
		arrBoss = Read_Rows("Table/Boss_3")[0];
		m_stBoss_3.nTotal = int.Parse(arrBoss[0]);
		m_stBoss_3.nCount_Min = int.Parse(arrBoss[1]);
		m_stBoss_3.nCount_Max = int.Parse(arrBoss[2]);
		m_stBoss_3.fDelay_Min = To_Float(arrBoss[3]);
		m_stBoss_3.fDelay_Max = To_Float(arrBoss[4]);
		m_stBoss_3.nTrap_Min = int.Parse(arrBoss[5]);
		m_stBoss_3.nTrap_Max = int.Parse(arrBoss[6]);
		
		arrBoss = Read_Rows("Table/Boss_4")[0];
		m_stBoss_4.nBossHP = int.Parse(arrBoss[0]);
		m_stBoss_4.fWeak_Delay_Min = To_Float(arrBoss[1]);
		m_stBoss_4.fWeak_Delay_Max = To_Float(arrBoss[2]);
		m_stBoss_4.fBonusDamage_Rate = To_Float(arrBoss[3]);
		m_stBoss_4.nWeak_Make_Rate = int.Parse(arrBoss[4]);
		m_stBoss_4.fWeak_Keep_Min = To_Float(arrBoss[5]);
		m_stBoss_4.fWeak_Keep_Max = To_Float(arrBoss[6]);
		
		arrBoss = Read_Rows("Table/Boss_5")[0];
		m_stBoss_5.nBossHP = int.Parse(arrBoss[0]);
		m_stBoss_5.fExplo_Delay_Time = To_Float(arrBoss[1]);
		m_stBoss_5.nFire_Count_Min = int.Parse(arrBoss[2]);
		m_stBoss_5.nFire_Count_Max = int.Parse(arrBoss[3]);
		m_stBoss_5.fFire_Time_Min = To_Float(arrBoss[4]);
		m_stBoss_5.fFire_Time_Max = To_Float(arrBoss[5]);
		
		// Coupon rows need six cells; the two text columns are kept exactly as written, with no
		// trimming of spaces.
		m_lstCoupon = new List<COUPON>();
		foreach(string[] arr in Read_Rows("Table/Coupon")){
			COUPON st;
			st.nIDX = int.Parse(arr[0]);
			st.strUpper = arr[1];
			st.strLower = arr[2];
			st.nEnable = int.Parse(arr[3]);
			st.nGold = int.Parse(arr[4]);
			st.nAbrasive = int.Parse(arr[5]);
			m_lstCoupon.Add(st);
		}
		
		m_lstFeverJewel = new List<FEVER_JEWEL>();
		foreach(string[] arr in Read_Rows("Table/FeverJewel")){
			FEVER_JEWEL st;
			st.Exp = int.Parse(arr[0]);
			m_lstFeverJewel.Add(st);
		}
		
		m_lstHuntStage = new List<HUNT_STAGE>();
		foreach(string[] arr in Read_Rows("Table/HuntStage")){
			HUNT_STAGE st;
			st.strImage = arr[0];
			// Split(',') turns "3,0,5" into three ids; int.Parse allows spaces around a number, so
			// "3, 0, 5" also works, but an empty cell gives one empty string and throws
			// FormatException.
			string[] arrIDX = arr[1].Split(',');
			// The array is sized from the parts, so no fixed count of monsters per stage is
			// enforced.
			st.arrMonster_IDX = new int[arrIDX.Length];
			for(int i = 0; i < arrIDX.Length; i++){
				st.arrMonster_IDX[i] = int.Parse(arrIDX[i]);
			}
			m_lstHuntStage.Add(st);
		}
		
		m_lstMonster = new List<MONSTER>();
		foreach(string[] arr in Read_Rows("Table/Monster")){
			MONSTER st;
			st.nHP = int.Parse(arr[0]);
			st.nGold = int.Parse(arr[1]);
			m_lstMonster.Add(st);
		}
		
		// The three jewel tables share a minimum, maximum and nGold column order; only the
		// critical rate table reads its bounds as decimals.
		m_lstJEWEL_Damage = new List<JEWEL_DAMAGE>();
		foreach(string[] arr in Read_Rows("Table/JEWEL_Damage")){
			JEWEL_DAMAGE st;
			st.nDamage_Min = int.Parse(arr[0]);
			st.nDamage_Max = int.Parse(arr[1]);
			st.nGold = int.Parse(arr[2]);
			m_lstJEWEL_Damage.Add(st);
		}
		
		m_lstJEWEL_Critical_Dmg = new List<JEWEL_CRITICAL_DMG>();
		foreach(string[] arr in Read_Rows("Table/JEWEL_Critical_Dmg")){
			JEWEL_CRITICAL_DMG st;
			st.nCritical_Dmg_Min = int.Parse(arr[0]);
			st.nCritical_Dmg_Max = int.Parse(arr[1]);
			st.nGold = int.Parse(arr[2]);
			m_lstJEWEL_Critical_Dmg.Add(st);
		}
		
		m_lstJEWEL_Critical_Rate = new List<JEWEL_CRITICAL_RATE>();
		foreach(string[] arr in Read_Rows("Table/JEWEL_Critical_Rate")){
			JEWEL_CRITICAL_RATE st;
			st.fCritical_Rate_Min = To_Float(arr[0]);
			st.fCritical_Rate_Max = To_Float(arr[1]);
			st.nGold = int.Parse(arr[2]);
			m_lstJEWEL_Critical_Rate.Add(st);
		}
		
		// Two integer columns per row, ClearValue first and GemPoint second.
		m_lstQuest = new List<QUEST>();
		foreach(string[] arr in Read_Rows("Table/Quest")){
			QUEST st;
			st.ClearValue = int.Parse(arr[0]);
			st.GemPoint = int.Parse(arr[1]);
			m_lstQuest.Add(st);
		}
		
		// Language comes last, after every game table has parsed.
		Load_Language();
	}
	
	// Fills the containers Language_Data.Initialize made; each list row n is the text of table row n.
	static void Load_Language(){
		// Column 0 is the key and columns 1 to 5 the five languages, so GUI rows need at least six
		// cells against five in the name tables.
		foreach(string[] arr in Read_Rows("Language/GUI")){
			Language_Data.LANG_GUI lang;
			lang.strKor = arr[1];
			lang.strEng = arr[2];
			lang.strChn_Simple = arr[3];
			lang.strChn_Tradi = arr[4];
			lang.strJapan = arr[5];
			// The indexer, unlike Add, lets a repeated key replace the earlier row instead of
			// throwing.
			Language_Data.m_dicLanguage_GUI[arr[0]] = lang;
		}
		
		// Each name table has five cells per row in the same language order as the GUI columns,
		// without a key column.
		Load_Name("Language/Sword", Language_Data.m_lstLanguageSword);
		Load_Name("Language/Jewel_Attack", Language_Data.m_lstLanguageJewel_Attack);
		Load_Name("Language/Jewel_CriticalDmg", Language_Data.m_lstLanguageJewel_CriticalDmg);
		Load_Name("Language/Jewel_CriticalRate", Language_Data.m_lstLanguageJewel_CriticalRate);
		Load_Name("Language/Monster", Language_Data.m_lstLanguageMonster);
		Load_Name("Language/Boss", Language_Data.m_lstLanguageBoss);
		
		Load_Name("Language/Helmet", Language_Data.m_lstLanguageHelmet);
		Load_Name("Language/Armor", Language_Data.m_lstLanguageArmor);
		Load_Name("Language/Gloves", Language_Data.m_lstLanguageGloves);
		Load_Name("Language/Boots", Language_Data.m_lstLanguageBoots);
		Load_Name("Language/Necklace", Language_Data.m_lstLanguageNecklace);
		Load_Name("Language/Earring", Language_Data.m_lstLanguageEarring);
		Load_Name("Language/Ring", Language_Data.m_lstLanguageRing);
		
		Load_Name("Language/IncreaseAttack", Language_Data.m_lstLanguageIncreaseAttack);
		Load_Name("Language/IncreaseCriticalDmg", Language_Data.m_lstLanguageIncreaseCriticalDmg);
		Load_Name("Language/IncreaseCriticalRate", Language_Data.m_lstLanguageIncreaseCriticalRate);
		Load_Name("Language/IncreaseStamina", Language_Data.m_lstLanguageIncreaseStamina);
		Load_Name("Language/IncreaseRange", Language_Data.m_lstLanguageIncreaseRange);
		
		Load_Name("Language/IncreaseExtraAttack", Language_Data.m_lstLanguageIncreaseExtraAttack);
		Load_Name("Language/IncreaseExtraCriticalDmg", Language_Data.m_lstLanguageIncreaseExtraCriticalDmg);
		Load_Name("Language/IncreaseExtraCriticalRate", Language_Data.m_lstLanguageIncreaseExtraCriticalRate);
		Load_Name("Language/IncreaseExtraStamina", Language_Data.m_lstLanguageIncreaseExtraStamina);
		Load_Name("Language/IncreaseExtraRange", Language_Data.m_lstLanguageIncreaseExtraRange);
		
		// Script tables have ten cells per row: a title and a script for each language,
		// alternating.
		Load_Script("Language/SwordAtuoUpgrade", Language_Data.m_lstLanguageSwordAtuoUpgrade);
		Load_Script("Language/SwordUpgradeRate", Language_Data.m_lstLanguageSwordUpgradeRate);
		Load_Script("Language/SwordAtuoHunt", Language_Data.m_lstLanguageSwordAtuoHunt);
		
		Load_Script("Language/JewelNumber", Language_Data.m_lstLanguageJewelNumber);
		Load_Script("Language/JewelRecharge", Language_Data.m_lstLanguageJewelRecharge);
		Load_Script("Language/JewelCapacity", Language_Data.m_lstLanguageJewelCapacity);
		Load_Script("Language/JewelDrop", Language_Data.m_lstLanguageJewelDrop);
		Load_Script("Language/JewelCombine", Language_Data.m_lstLanguageJewelCombine);
		Load_Script("Language/JewelGrowth", Language_Data.m_lstLanguageJewelGrowth);
		Load_Script("Language/JewelAbrasive", Language_Data.m_lstLanguageJewelAbrasive);
		
		Load_Script("Language/Mission", Language_Data.m_lstLanguageMission);
	}
	
	/// <summary>
	/// Reads the shared three-column shape: name in column 0, decimal value in column 1, integer
	/// price in column 2.
	/// </summary>
	static List<INCREASE_ITEM> Load_Increase(string strPath){
		List<INCREASE_ITEM> lst = new List<INCREASE_ITEM>();
		foreach(string[] arr in Read_Rows(strPath)){
			INCREASE_ITEM st;
			st.strName = arr[0];
			st.fValue = To_Float(arr[1]);
			st.nPrice = int.Parse(arr[2]);
			lst.Add(st);
		}
		return lst;
	}
	
	/// <summary>
	/// Same loop as Load_Increase, with both value columns parsed as decimals.
	/// </summary>
	static List<EQUIPMENT_ITEM> Load_Equipment(string strPath){
		List<EQUIPMENT_ITEM> lst = new List<EQUIPMENT_ITEM>();
		foreach(string[] arr in Read_Rows(strPath)){
			EQUIPMENT_ITEM st;
			st.strName = arr[0];
			st.fValue_1 = To_Float(arr[1]);
			st.fValue_2 = To_Float(arr[2]);
			lst.Add(st);
		}
		return lst;
	}
	
	/// <summary>
	/// Appends to the list passed in and never clears it, so whatever the list already holds stays
	/// in front of the new rows.
	/// </summary>
	static void Load_Name(string strPath, List<Language_Data.LANG_NAME> lstLang){
		foreach(string[] arr in Read_Rows(strPath)){
			Language_Data.LANG_NAME lang;
			lang.strKor = arr[0];
			lang.strEng = arr[1];
			lang.strChn_Simple = arr[2];
			lang.strChn_Tradi = arr[3];
			lang.strJapan = arr[4];
			lstLang.Add(lang);
		}
	}
	
	/// <summary>
	/// Needs all ten cells; a row with fewer throws IndexOutOfRangeException while the rows before
	/// it stay added.
	/// </summary>
	static void Load_Script(string strPath, List<Language_Data.LANG_SCRIPT> lstLang){
		foreach(string[] arr in Read_Rows(strPath)){
			Language_Data.LANG_SCRIPT lang;
			lang.strTitleKor = arr[0];
			lang.strScriptsKor = arr[1];
			lang.strTitleEng = arr[2];
			lang.strScriptsEng = arr[3];
			lang.strTitleChn_Simple = arr[4];
			lang.strScriptsChn_Simple = arr[5];
			lang.strTitleChn_Tradi = arr[6];
			lang.strScriptsChn_Tradi = arr[7];
			lang.strTitleChn_Japan = arr[8];
			lang.strScriptsChn_Japana = arr[9];
			lstLang.Add(lang);
		}
	}
	
	// Rows of a tab-separated TextAsset, without its header line and empty lines.
	static List<string[]> Read_Rows(string strPath){
		List<string[]> lstRows = new List<string[]>();
		// Resources.Load returns null for a path with no TextAsset, which throws
		// NullReferenceException here; splitting on newline alone serves both LF and CRLF files
		// once the carriage return is stripped below.
		string[] arrLines = Resources.Load<TextAsset>(strPath).text.Split('\n');
		
		// Starting at 1 drops the header line; a file with a header and nothing else yields an
		// empty list.
		for(int i = 1; i < arrLines.Length; i++){
			// TrimEnd removes the carriage return a CRLF file leaves on each line, so the last
			// cell of a row parses cleanly.
			string strLine = arrLines[i].TrimEnd('\r');
			// Only truly empty lines are skipped: a line of spaces or tabs still becomes a row.
			if(strLine.Length > 0){
				// Split keeps empty cells, so two tabs in a row yield an empty cell between them,
				// which int.Parse rejects.
				lstRows.Add(strLine.Split('\t'));
			}
		}
		return lstRows;
	}
	
	/// <summary>
	/// InvariantCulture makes the point the decimal separator, so "1.25" reads as 1.25 even where
	/// the device culture uses a comma.
	/// </summary>
	static float To_Float(string str){
		return float.Parse(str, CultureInfo.InvariantCulture);
	}
}
