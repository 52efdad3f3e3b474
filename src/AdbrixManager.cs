/*
 * Sends gameplay and purchase analytics to the Adbrix plugin from a scene-held MonoBehaviour
 * reached through the static Instance. Initialize must run first: it sets Instance, calls
 * IGAWBootstrap.Setup and reports the saved gold and abrasive totals. Most report methods build an
 * event name by appending their argument to a fixed prefix and pass it to retention, and some also
 * pass it to firstTimeExperience. The shop report picks a fixed name per item, and the in-app
 * report maps a product id to a purchase call with a fixed price. No report method keeps state
 * between calls.
 */
using UnityEngine;
using IgaworksUnityAOS;
using System.Collections.Generic;

public class AdbrixManager : MonoBehaviour {

	/// <summary>
	/// Set only by the first Initialize call, so later managers leave it pointing at the first one.
	/// It stays null until some Initialize runs, and callers that use AdbrixManager.Instance before
	/// then get a NullReferenceException.
	/// </summary>
	public static AdbrixManager Instance;

	/// <summary>
	/// END_TUTORIAL is the name Report_End_Tutorial sends. The REPORT_ names differ from the
	/// strings the report methods build: Report_Clear_Stage(4), for example, sends CLEAR_STAGE_4.
	/// </summary>
	public const string END_TUTORIAL = "END_TUTORIAL";
	public const string REPORT_SWORD_LEVEL = "REPORT_SWORD_LEVEL";
	public const string REPORT_PVP_NUM = "REPORT_PVP_NUM";
	public const string REPORT_GET_GOLD = "REPORT_GET_GOLD";
	public const string REPORT_GET_ABRESIVE = "REPORT_GET_ABRESIVE";
	public const string REPORT_CREAR_MISSON = "REPORT_CREAR_MISSON";
	public const string REPORT_SHOW_AD = "REPORT_SHOW_AD";
	public const string REPORT_USE_GOLD = "REPORT_USE_GOLD";
	public const string REPORT_USE_ABRESIVE = "REPORT_USE_ABRESIVE";
	public const string REPORT_CLEAR_BOSS = "REPORT_CLEAR_BOSS";
	public const string REPORT_CLEAR_STAGE = "REPORT_CLEAR_STAGE";
	public const string REPORT_SET_PURCHASE = "REPORT_SET_PURCHASE";
	
	static Dictionary<string, int> acz;
	
	
	
	
    /// <summary>
    /// Can be called more than once. The Instance check keeps the first manager, but Setup and the
    /// two reports run on every call, so each extra call sends the totals again.
    /// </summary>
    public void Initialize() 
    {

        if (Instance == null)
            Instance = this;	
		// Runs before the two reports below, so they are sent only after setup.
		IGAWBootstrap.Setup();
		// Reads accumulated totals from DataManager, so that data must already be loaded; with
		// 1200 gold and 35 abrasive this sends GET_GOLD_1200 and GET_ABRESIVE_35. The calls go
		// through Instance, which may be a different manager than this one.
		Instance.Report_Get_Gold(DataManager.Point_Data.nGold_Accum_Point);
		Instance.Report_Get_Abresive(DataManager.Point_Data.nAbrasive_Accum_Point);
	}

	#region DB Common
	
	//칼 레벨 업적 달성
	public void Report_Sword_Level(int level)
	{			
		// Both calls get the same composed name; level 7 gives DONE_SWORDLEVEL_7. Each distinct
		// level becomes its own event name rather than a value on one event.
		IgaworksUnityPluginAOS.Adbrix.retention("DONE_SWORDLEVEL_" + level);
		IgaworksUnityPluginAOS.Adbrix.firstTimeExperience("DONE_SWORDLEVEL_" + level);
	}
	//골드 보유 업적 달성
	public void Report_Get_Gold(int gold)
	{		
		// The amount is part of the name, so GET_GOLD_500 and GET_GOLD_501 are separate events,
		// and a negative amount gives a name such as GET_GOLD_-5.
		IgaworksUnityPluginAOS.Adbrix.retention("GET_GOLD_" + gold);
	}
	//연마제 보유 업적 달성
	public void Report_Get_Abresive(int abresive)
	{		
		IgaworksUnityPluginAOS.Adbrix.retention("GET_ABRESIVE_" + abresive);
	}
	//튜토리얼 끝
	public void Report_End_Tutorial()
	{	
		IgaworksUnityPluginAOS.Adbrix.firstTimeExperience(END_TUTORIAL);
	}
	//랭킹 받은 횟수
	public void Report_PVP_Num()
	{
		// Takes no count: every call sends the same PVP_NUM name.
		IgaworksUnityPluginAOS.Adbrix.retention("PVP_NUM");
	}
	//퀘스트 보상수령 횟수
	public void Report_Clear_Mission(int num)
	{
		// Sent both as retention and as a first-time experience under one name, as in
		// Report_Sword_Level.
		IgaworksUnityPluginAOS.Adbrix.retention("CLEAR_MISSON_" + num);
		IgaworksUnityPluginAOS.Adbrix.firstTimeExperience("CLEAR_MISSON_" + num);
	}
	//스페셜 보상의 종류,횟수
	public void Report_Show_Ad(string kind)
	{
		// kind is appended as given, so each distinct string becomes its own event name, for
		// example SHOW_AD_gold.
		IgaworksUnityPluginAOS.Adbrix.retention("SHOW_AD_" + kind);
	}
	//골드 사용
	public void Report_Use_Gold(int gold)
	{
		IgaworksUnityPluginAOS.Adbrix.retention("USE_GOLD_" + gold);
	}
	//연마제 사용
	public void Report_Use_Abresive(int abresive)
	{
		IgaworksUnityPluginAOS.Adbrix.retention("USE_ABRESIVE_" + abresive);
	}
	//보스1 ~ 20
	public void Report_Clear_Boss(int bosslevel)
	{
		IgaworksUnityPluginAOS.Adbrix.retention("CLEAR_BOSS_" + bosslevel);
	}
	//보석뽑기 종류 ~2
	public void Report_Get_Gem(int gemlevel)
	{
		IgaworksUnityPluginAOS.Adbrix.retention("GET_GEM_" + gemlevel);
	}
	//스테이지 클리어 숫자
	public void Report_Clear_Stage(int stagenum)
	{
		IgaworksUnityPluginAOS.Adbrix.retention("CLEAR_STAGE_" + stagenum);
	}
	
	//구매를 했으나 미지급이 생겨 강제로 지급할 경우 어떤 것을 줬는지
	public void Report_Detect_Hacking(string id)
	{
		// The prefix is mixed case, unlike the other names here, and the id is appended as given.
		IgaworksUnityPluginAOS.Adbrix.retention("Detect_Hack_" + id);
	}
	#endregion

	#region DB-Lobby

	//DB-상점 구매
	public void Report_Buy_Shop_Item(Enum.INCREASE_ITEM item)
	{
		// Each case sends BUY_ followed by the enum member's name. An INCREASE_ITEM value with no
		// case here sends nothing, so a new item needs its own case before it is reported.
		switch(item)
		{
		case Enum.INCREASE_ITEM.DOUBLE_GOLD:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_DOUBLE_GOLD");
			break;
		case Enum.INCREASE_ITEM.DOUBLE_EXP:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_DOUBLE_EXP");
			break;
		case Enum.INCREASE_ITEM.DAMAGE:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_DAMAGE");
			break;
		case Enum.INCREASE_ITEM.CRITICAL_DMG:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_CRITICAL_DMG");
			break;
		case Enum.INCREASE_ITEM.CRITICAL_RATE:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_CRITICAL_RATE");
			break;
		case Enum.INCREASE_ITEM.STAMINA:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_STAMINA");
			break;
		case Enum.INCREASE_ITEM.RANGE:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_RANGE");
			break;
		case Enum.INCREASE_ITEM.EXTRA_DAMAGE:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_EXTRA_DAMAGE");
			break;
		case Enum.INCREASE_ITEM.EXTRA_CRITICAL_DMG:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_EXTRA_CRITICAL_DMG");
			break;
		case Enum.INCREASE_ITEM.EXTRA_CRITICAL_RATE:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_EXTRA_CRITICAL_RATE");
			break;
		case Enum.INCREASE_ITEM.EXTRA_STAMINA:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_EXTRA_STAMINA");
			break;
		case Enum.INCREASE_ITEM.EXTRA_RANGE:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_EXTRA_RANGE");
			break;
		case Enum.INCREASE_ITEM.GET_ABRASIVE:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_GET_ABRASIVE");
			break;
		case Enum.INCREASE_ITEM.SWORD_AUTO_FORGE:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_SWORD_AUTO_FORGE");
			break;
		case Enum.INCREASE_ITEM.SWORD_AUTO_HUNT:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_SWORD_AUTO_HUNT");
			break;
		case Enum.INCREASE_ITEM.JEWEL_AUTO_DROP:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_JEWEL_AUTO_DROP");
			break;
		case Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_JEWEL_AUTO_COMBINE");
			break;
		case Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_ABRASIVE_AUTO_GET");
			break;
		case Enum.INCREASE_ITEM.SWORD_FORGE_RATE:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_SWORD_FORGE_RATE");
			break;
		case Enum.INCREASE_ITEM.JEWEL_DROP_NUMBER_MAX:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_JEWEL_DROP_NUMBER_MAX");
			break;
		case Enum.INCREASE_ITEM.JEWEL_RECHARGE_TIME:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_JEWEL_RECHARGE_TIME");
			break;
		case Enum.INCREASE_ITEM.JEWEL_CAPACITY_MAX:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_JEWEL_CAPACITY_MAX");
			break;
		case Enum.INCREASE_ITEM.JEWEL_GROWTH_RATE:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_JEWEL_GROWTH_RATE");
			break;
		case Enum.INCREASE_ITEM.JEWEL_HOLE_CNT:
			IgaworksUnityPluginAOS.Adbrix.retention("BUY_JEWEL_HOLE_CNT");
			break;
		}
	}

	//DB-상점 인앱 구매
	public void Report_Set_Purchase(string id)
	{ 
		// Every known product id sends one purchase call that passes the id three times, then a
		// fixed amount, 1, the currency KRW and a category string; ruby_1000 sends 11000, 1, KRW
		// and CONT.BUY_RUBY.1000. The amounts exist only in this table, so a price change must be
		// made here as well.
		switch (id) {
		case "skip_ads":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 5500, 1, "KRW", "ONES.OTHER.REMOVEADS");
            break;
        case "ruby_package1":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 33000, 1, "KRW", "ONES.BUY_RUBY.3000");
            break;
        case "ruby_package2":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 99000, 1, "KRW", "ONES.BUY_RUBY.9000");
            break;
        case "gold_package1":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 33000, 1, "KRW", "ONES.BUY_GOLD.3000000");
            break;
        case "gold_package2":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 99000, 1, "KRW", "ONES.BUY_GOLD.9000000");
            break;
        case "ruby_100":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 1100, 1, "KRW", "CONT.BUY_RUBY.100");
            break;
        case "ruby_300":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 3300, 1, "KRW", "CONT.BUY_RUBY.300");
            break;
        case "ruby_500":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 5500, 1, "KRW", "CONT.BUY_RUBY.500");
            break;
        case "ruby_1000":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 11000, 1, "KRW", "CONT.BUY_RUBY.1000");
            break;
        case "ruby_3000":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 33000, 1, "KRW", "CONT.BUY_RUBY.3000");
            break;
        case "ruby_5000":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 55000, 1, "KRW", "CONT.BUY_RUBY.5000");
            break;
        case "ruby_9000":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 99000, 1, "KRW", "CONT.BUY_RUBY.9000");
            break;


        // The six ids from here through ruby_copy all send 2000, while sale_package1 and
        // senbonzakura send their own amounts.
        case "sword_upgrade":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 2000, 1, "KRW", "CONT.OTHER.SWORD_UPGRADE");
            break;
        case "buy_2slot":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 2000, 1, "KRW", "ONES.BUY_2SLOT");
            break;
        case "ruby_plus_25":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 2000, 1, "KRW", "ONES.RUBY_PLUS_25");
            break;
        case "ruby_3time":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 2000, 1, "KRW", "ONES.RUBY_3TIME");
            break;
        case "exp_2time":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 2000, 1, "KRW", "ONES.EXP_2TIME");
            break;
		case "ruby_copy":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 2000, 1, "KRW", "CONT.RUBY_COPY");
            break;
		case "sale_package1":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 1100, 1, "KRW", "CONT.SALE_PACKAGE1");
            break;
		case "senbonzakura":
            IgaworksUnityPluginAOS.Adbrix.purchase (id, id, id, 20000, 1, "KRW", "CONT.SENBONZAKURA");
            break;
        // An unlisted id, including null, reaches here and sends nothing, so a new store product
        // goes unreported until a case is added.
        default:

            break;

		}
	}




	#endregion









}
