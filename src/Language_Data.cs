/*
 * Keeps localized text tables in static fields and returns the entry for the game's current
 * language. Initialize must run before any lookup, because it creates every table, and it leaves
 * them empty for callers to fill. Each lookup switches on AddOnDataManager.nLANGUAGE: Chinese and
 * ChineseTraditional both read the traditional field, and any language not listed falls back to
 * English. Two helpers then put numbers into the fetched text by replacing "xx" placeholders.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Language_Data
{
	/// <summary>
	/// One GUI string in each supported language, stored in the dictionary under a string ID.
	/// </summary>
	public struct LANG_GUI
	{
		public string strKor;
		public string strEng;
		public string strChn_Simple;
		public string strChn_Tradi;
		public string strJapan;
		
	}
	
	/// <summary>
	/// One name in each language, held in a list and looked up by its position.
	/// </summary>
	public struct LANG_NAME
	{
		public string	strKor;
		public string	strEng;
		public string	strChn_Simple;
		public string	strChn_Tradi;
		public string	strJapan;
		
	}
	
	/// <summary>
	/// A title and a body for each language. The Name overload reads the title fields and
	/// Req_Get_Language_Scripts reads the body fields.
	/// </summary>
	public struct LANG_SCRIPT
	{
		public string strTitleKor;
		public string strScriptsKor;
		public string strTitleEng;
		public string strScriptsEng;
		public string strTitleChn_Simple;
		public string strScriptsChn_Simple;
		public string strTitleChn_Tradi;
		public string strScriptsChn_Tradi;
		public string strTitleChn_Japan;
		public string strScriptsChn_Japana;
		
	}
	
	// LANGUAGE LIST //
	public static Dictionary<string, LANG_GUI> m_dicLanguage_GUI;
	
	/// <summary>
	/// Each list is indexed by position, and that position is the nIDX callers pass to the lookup
	/// methods.
	/// </summary>
	public static List<LANG_NAME> m_lstLanguageSword;
	public static List<LANG_NAME> m_lstLanguageJewel_Attack;
	public static List<LANG_NAME> m_lstLanguageJewel_CriticalDmg;
	public static List<LANG_NAME> m_lstLanguageJewel_CriticalRate;
	public static List<LANG_NAME> m_lstLanguageMonster;
	public static List<LANG_NAME> m_lstLanguageBoss;

	public static List<LANG_NAME> m_lstLanguageHelmet;
	public static List<LANG_NAME> m_lstLanguageArmor;
	public static List<LANG_NAME> m_lstLanguageGloves;
	public static List<LANG_NAME> m_lstLanguageBoots;
	public static List<LANG_NAME> m_lstLanguageNecklace;
	public static List<LANG_NAME> m_lstLanguageEarring;
	public static List<LANG_NAME> m_lstLanguageRing;
	
	public static List<LANG_NAME> m_lstLanguageIncreaseAttack;
	public static List<LANG_NAME> m_lstLanguageIncreaseCriticalDmg;
	public static List<LANG_NAME> m_lstLanguageIncreaseCriticalRate;
	public static List<LANG_NAME> m_lstLanguageIncreaseStamina;
	public static List<LANG_NAME> m_lstLanguageIncreaseRange;
	
	public static List<LANG_NAME> m_lstLanguageIncreaseExtraAttack;
	public static List<LANG_NAME> m_lstLanguageIncreaseExtraCriticalDmg;
	public static List<LANG_NAME> m_lstLanguageIncreaseExtraCriticalRate;
	public static List<LANG_NAME> m_lstLanguageIncreaseExtraStamina;
	public static List<LANG_NAME> m_lstLanguageIncreaseExtraRange;
	
	public static List<LANG_SCRIPT> m_lstLanguageSwordAtuoUpgrade;
	public static List<LANG_SCRIPT> m_lstLanguageSwordUpgradeRate;
	public static List<LANG_SCRIPT> m_lstLanguageSwordAtuoHunt;
	
	public static List<LANG_SCRIPT> m_lstLanguageJewelNumber;
	public static List<LANG_SCRIPT> m_lstLanguageJewelRecharge;
	public static List<LANG_SCRIPT> m_lstLanguageJewelCapacity;
	public static List<LANG_SCRIPT> m_lstLanguageJewelDrop;
	public static List<LANG_SCRIPT> m_lstLanguageJewelCombine;
	public static List<LANG_SCRIPT> m_lstLanguageJewelGrowth;
	public static List<LANG_SCRIPT> m_lstLanguageJewelAbrasive;
	
	public static List<LANG_SCRIPT> m_lstLanguageMission;
	// END LANGUAGE LIST //

	
	public static void Initialize()
	{
		// Assigns new empty tables, so calling Initialize again throws away every entry loaded
		// before.
		m_dicLanguage_GUI = new Dictionary<string, LANG_GUI>();
		
		m_lstLanguageSword = new List<LANG_NAME>();
		m_lstLanguageJewel_Attack = new List<LANG_NAME>();
		m_lstLanguageJewel_CriticalDmg = new List<LANG_NAME>();
		m_lstLanguageJewel_CriticalRate = new List<LANG_NAME>();
		m_lstLanguageMonster = new List<LANG_NAME>();
		m_lstLanguageBoss =  new List<LANG_NAME>();

		m_lstLanguageHelmet = new List<LANG_NAME>();
		m_lstLanguageArmor = new List<LANG_NAME>();
		m_lstLanguageGloves = new List<LANG_NAME>();
		m_lstLanguageBoots = new List<LANG_NAME>();
		m_lstLanguageNecklace = new List<LANG_NAME>();
		m_lstLanguageEarring = new List<LANG_NAME>();
		m_lstLanguageRing = new List<LANG_NAME>();
		
		m_lstLanguageIncreaseAttack = new List<LANG_NAME>();
		m_lstLanguageIncreaseCriticalDmg = new List<LANG_NAME>();
		m_lstLanguageIncreaseCriticalRate = new List<LANG_NAME>();
		m_lstLanguageIncreaseStamina = new List<LANG_NAME>();
		m_lstLanguageIncreaseRange = new List<LANG_NAME>();
		
		m_lstLanguageIncreaseExtraAttack = new List<LANG_NAME>();
		m_lstLanguageIncreaseExtraCriticalDmg = new List<LANG_NAME>();
		m_lstLanguageIncreaseExtraCriticalRate = new List<LANG_NAME>();
		m_lstLanguageIncreaseExtraStamina = new List<LANG_NAME>();
		m_lstLanguageIncreaseExtraRange = new List<LANG_NAME>();

		
		m_lstLanguageSwordAtuoUpgrade = new List<LANG_SCRIPT>();
		m_lstLanguageSwordUpgradeRate = new List<LANG_SCRIPT>();
		m_lstLanguageSwordAtuoHunt = new List<LANG_SCRIPT>();
		m_lstLanguageJewelNumber = new List<LANG_SCRIPT>();
		m_lstLanguageJewelRecharge = new List<LANG_SCRIPT>();
		m_lstLanguageJewelCapacity = new List<LANG_SCRIPT>();
		m_lstLanguageJewelDrop = new List<LANG_SCRIPT>();
		m_lstLanguageJewelCombine = new List<LANG_SCRIPT>();
		m_lstLanguageJewelGrowth = new List<LANG_SCRIPT>();
		m_lstLanguageJewelAbrasive = new List<LANG_SCRIPT>();
		
		
		m_lstLanguageMission = new List<LANG_SCRIPT>();
	}
	
	
	public static string Req_Get_Language_GUI(string strID)
	{
		string strReturn = string.Empty;
		LANG_GUI lang;
		// The bool result is ignored. For a missing ID, lang stays default, so every field is null
		// and the method returns null instead of an empty string.
		m_dicLanguage_GUI.TryGetValue(strID, out lang);
		
		
		switch(AddOnDataManager.nLANGUAGE)
		{
		case SystemLanguage.Korean:		strReturn = lang.strKor;		break;
		case SystemLanguage.ChineseSimplified: strReturn = lang.strChn_Simple;	break;
		// Falls through, so the generic Chinese setting shares the traditional text.
		case SystemLanguage.ChineseTraditional:
		case SystemLanguage.Chinese:		strReturn = lang.strChn_Tradi; 	break;
		case SystemLanguage.Japanese:		strReturn = lang.strJapan; 		break;
		
		default: 							strReturn = lang.strEng; 		break;
		}
		
		// Skips Replace when the field is null or empty. Calling Replace on null would throw.
		if(strReturn != null && strReturn != string.Empty)
		{
			// Turns the two stored characters backslash and n into a real line break, so "A\nB" in
			// the data shows as two lines.
			strReturn = strReturn.Replace("\\n", "\n");
		}
		
		return strReturn;
	}
	
	
	public static string Req_Get_Language_Name(int nIDX, ref List<LANG_NAME> LangList)
	{
		string strReturn = string.Empty;
		
		// Any index at or past Count returns an empty string rather than reading the list.
		if(nIDX < LangList.Count)
		{
			switch(AddOnDataManager.nLANGUAGE)
			{
			case SystemLanguage.Korean:		strReturn = LangList[nIDX].strKor;		break;
			case SystemLanguage.ChineseSimplified: strReturn = LangList[nIDX].strChn_Simple;	break;
			case SystemLanguage.ChineseTraditional:
			case SystemLanguage.Chinese:		strReturn = LangList[nIDX].strChn_Tradi; 	break;
			case SystemLanguage.Japanese:		strReturn = LangList[nIDX].strJapan; 		break;
				
			default: 							strReturn = LangList[nIDX].strEng; 		break;
			}
		}
		return strReturn;
	}
	
	
	/// <summary>
	/// Overload for script lists that returns only the title in the current language.
	/// </summary>
	public static string Req_Get_Language_Name(int nIDX, ref List<LANG_SCRIPT> LangList)
	{
		string strReturn = string.Empty;
		
		if(nIDX < LangList.Count)
		{
			switch(AddOnDataManager.nLANGUAGE)
			{
			case SystemLanguage.Korean:		strReturn = LangList[nIDX].strTitleKor;		break;
			case SystemLanguage.ChineseSimplified: strReturn = LangList[nIDX].strTitleChn_Simple;	break;
			case SystemLanguage.ChineseTraditional:
			case SystemLanguage.Chinese:		strReturn = LangList[nIDX].strTitleChn_Tradi; 	break;
			case SystemLanguage.Japanese:		strReturn = LangList[nIDX].strTitleChn_Japan; 		break;
				
			default: 							strReturn = LangList[nIDX].strTitleEng; 		break;
			}
		}
		return strReturn;
	}
	
	
	/// <summary>
	/// Same lookup as the script Name overload, but it returns the body text.
	/// </summary>
	public static string Req_Get_Language_Scripts(int nIDX, ref List<LANG_SCRIPT> LangList)
	{	
		string strReturn = string.Empty;
		
		if(nIDX < LangList.Count)
		{
			switch(AddOnDataManager.nLANGUAGE)
			{
			case SystemLanguage.Korean:		strReturn = LangList[nIDX].strScriptsKor;		break;
			case SystemLanguage.ChineseSimplified: strReturn = LangList[nIDX].strScriptsChn_Simple;	break;
			case SystemLanguage.ChineseTraditional:
			case SystemLanguage.Chinese:		strReturn = LangList[nIDX].strScriptsChn_Tradi; 	break;
			case SystemLanguage.Japanese:		strReturn = LangList[nIDX].strScriptsChn_Japana; 		break;
				
			default: 							strReturn = LangList[nIDX].strScriptsEng; 		break;
			}
		}
		
		return strReturn;
	}
	
	public static string Req_Insert_Numver(string strOrg, string strNum)
	{
		// Upper-case and full-width placeholders are folded to lower-case "xx" first, so one
		// Replace covers all three spellings.
		strOrg = strOrg.Replace("XX", "xx");
		strOrg = strOrg.Replace("ＸＸ", "xx");
		
		string res = strOrg;
		// Replaces every placeholder with the same value, so "Get XX gold" with "5" becomes "Get 5
		// gold".
		res = res.Replace("xx", strNum);
		
		return res;
	}
	
	public static string Req_Insert_NumverArray(string strOrg, string[] arrstrNum)
	{
		strOrg = strOrg.Replace("XX", "xx");
		strOrg = strOrg.Replace("ＸＸ", "xx");
		
		string res = string.Empty;
		
		// Options 0 keeps empty pieces, so n placeholders always give n+1 pieces, and piece i ends
		// where placeholder i stood.
		string[] strScripts = strOrg.Split(new string[]{"xx"},0);
		
		// Value i is added to the end of piece i, so it takes the place of placeholder i. Values
		// beyond the piece count are dropped. Placeholders with no matching value just disappear.
		for(int i = 0; i < arrstrNum.Length; ++i)
		{
			if(i < strScripts.Length)
			{
				// A space is put before each value. "Atk xx, Crit xx%" with {"10","5"} splits into
				// "Atk ", ", Crit ", "%", and joins to "Atk  10, Crit  5%", with two spaces where
				// the text already had one.
				strScripts[i] = strScripts[i] + " " + arrstrNum[i];

			}
		}
	
		// Joins the pieces back in order. With as many values as pieces, the last value lands
		// after the final text.
		for(int j = 0; j < strScripts.Length; ++j)
		{
			res = res + strScripts[j];
		}
		
		return res;
	}
}
