// Shop and in-app purchase, sword-increase page, skill-increase page, equipment,
// ads and ad buffs. Path: start, skip the story, then the main page buttons.
using Xunit;

/// <summary>
/// Drives the game's shop, sword and skill increase pages, equipment purchase and ads, with one
/// GameRun session per test that its using block disposes. Do sends a click or wait and returns
/// text; the asserts search that text for labels, disabled buttons and store or ad log lines. Get
/// reads a data field by dotted path, and Call flips a switch such as whether the store pays or an
/// ad fails. Most tests capture a balance first and then assert exact differences, so each later
/// assert relies on values read earlier in the same session.
/// </summary>
public class ShopTests
{
	/// <summary>
	/// Converts the object that Get returns to int, so fields read by path can be compared with int
	/// arithmetic in the asserts.
	/// </summary>
	static int Int( GameRun run, string path ) { return System.Convert.ToInt32( run.Get( path ) ); }

	// The unpaid store grants nothing; a paid one goes through the validator and grants once.
	[Fact]
	public void Shop_purchase_grants_only_when_paid_and_only_once()
	{
		using( GameRun run = new GameRun().ToForge( wait: false ) )
		{
			// The shop page text is kept so that item #10's title can be checked before any
			// purchase.
			string shop = run.Do( "click MainGUI_Ctrl.Evt_Btn_PageShop" );
			Assert.Contains( "m_Shop_ScrollItem(Clone)#10/m_objShop_GUI/m_lb_Title: 9,000,000 Gold", shop );
			int gold = Int( run, "DataManager.Point_Data.nGold_Point" );

			// Before Pays is switched on, the press only logs a decline: gold is unchanged and the
			// one-time flag GOLD_PACK_2 stays false.
			Assert.Contains( "[Store] gold_package2: payment declined", run.Do( "click Shop_ScrollItem#10.Evt_Btn_Purchase" ) );
			Assert.Equal( gold, Int( run, "DataManager.Point_Data.nGold_Point" ) );
			Assert.False( (bool)run.Get( "DataManager.Shop_Data.GOLD_PACK_2" ) );

			// The same item #10 is pressed again, so the declined press must have left its button
			// enabled.
			run.Call( "UnityEngine.Purchasing.StandInStore.set_Pays", true );
			string paid = run.Do( "click Shop_ScrollItem#10.Evt_Btn_Purchase" );
			Assert.Contains( "[Store] gold_package2: paid", paid );
			Assert.Contains( "m_Shop_ScrollItem(Clone)#10/m_objShop_GUI/m_btnPurchase [disabled]", paid );
			// The grant is 18,000,000, twice the 9,000,000 in the item's title, and the one-time
			// flag turns true.
			Assert.Equal( gold + 18000000, Int( run, "DataManager.Point_Data.nGold_Point" ) );
			Assert.True( (bool)run.Get( "DataManager.Shop_Data.GOLD_PACK_2" ) );

			// The one-time item's button stays disabled: a press is refused and nothing more is granted.
			Assert.Contains( "? the button of Shop_ScrollItem.Evt_Btn_Purchase is disabled", run.Do( "click Shop_ScrollItem#10.Evt_Btn_Purchase" ) );
			Assert.Equal( gold + 18000000, Int( run, "DataManager.Point_Data.nGold_Point" ) );
		}
	}

	// Purchase timers: a timed item grants, then its button is disabled while its timer counts down.
	[Fact]
	public void Shop_timed_item_counts_down_and_refuses_a_repurchase_meanwhile()
	{
		using( GameRun run = new GameRun().ToForge( wait: false ) )
		{
			// Pays is set before the shop opens so that the first press on the timed item #13 is
			// paid.
			run.Call( "UnityEngine.Purchasing.StandInStore.set_Pays", true );
			run.Do( "click MainGUI_Ctrl.Evt_Btn_PageShop" );
			int abrasive = Int( run, "DataManager.Point_Data.nAbrasive_Point" );

			// After the purchase, the price label shows the timer instead of a price: 03:00:00,
			// which is 10800 seconds.
			Assert.Contains( "m_Shop_ScrollItem(Clone)#13/m_objShop_GUI/m_lb_Price: 03:00:00", run.Do( "click Shop_ScrollItem#13.Evt_Btn_Purchase" ) );
			Assert.Equal( abrasive + 120, Int( run, "DataManager.Point_Data.nAbrasive_Point" ) );

			// After 3 seconds the label reads 02:59:5x. The stored timer must lie between 10796
			// and 10798: 10800 minus 3 gives 10797, with one second of slack either way.
			Assert.Contains( "m_Shop_ScrollItem(Clone)#13/m_objShop_GUI/m_lb_Price: 02:59:5", run.Do( "wait 3" ) );
			Assert.InRange( Int( run, "AddOnDataManager.PURCHASE_TIMER.Sec_Abrasive_1" ), 10796, 10798 );

			// While the timer runs, the repeat press is refused and abrasive stays at the earlier
			// +120.
			Assert.Contains( "? the button of Shop_ScrollItem.Evt_Btn_Purchase is disabled", run.Do( "click Shop_ScrollItem#13.Evt_Btn_Purchase" ) );
			Assert.Equal( abrasive + 120, Int( run, "DataManager.Point_Data.nAbrasive_Point" ) );
		}
	}

	// Stat levels paid in gold and abrasive; double gold through a rewarded ad, double EXP at once
	// with ad skip.
	[Fact]
	public void Sword_increase_page_buys_levels_and_ad_buffs()
	{
		using( GameRun run = new GameRun().ToForge( wait: false ) )
		{
			// Balances are read before the page opens; opening the sword increase page shows an
			// interstitial.
			int gold = Int( run, "DataManager.Point_Data.nGold_Point" );
			int abrasive = Int( run, "DataManager.Point_Data.nAbrasive_Point" );
			Assert.Contains( "[AdMob] interstitial shown and closed", run.Do( "click MainGUI_Ctrl.Evt_Btn_SwordIncrease" ) );

			// Item #3 raises attack to Lv.1 and item #9 raises extra attack to 1. Together the two
			// presses take 500 gold and 20 abrasive, and damage becomes 10.
			Assert.Contains( "m_Increase_ScrollItem(Clone)#3/m_objIncrease_GUI/m_lb_Title: Attack Up Lv.1", run.Do( "click IncreaseSword_ScrollItem#3.Evt_Btn_Purchace" ) );
			run.Do( "click IncreaseSword_ScrollItem#9.Evt_Btn_Purchace" );
			Assert.Equal( 1, Int( run, "DataManager.Sword_Data.nAttack_Level" ) );
			Assert.Equal( 1, Int( run, "DataManager.Sword_Data.nExtra_Attack_Level" ) );
			Assert.Equal( 10, Int( run, "DataManager.Sword_Increase_Value.nDamage" ) );
			Assert.Equal( gold - 500, Int( run, "DataManager.Point_Data.nGold_Point" ) );
			Assert.Equal( abrasive - 20, Int( run, "DataManager.Point_Data.nAbrasive_Point" ) );

			// Item #0 plays a rewarded video. Once it finishes, the item's button is disabled and
			// the gold buff timer is 600 seconds.
			string ad = run.Do( "click IncreaseSword_ScrollItem#0.Evt_Btn_Purchace" );
			Assert.Contains( "[UnityAds] rewardedVideo: Finished", ad );
			Assert.Contains( "m_Increase_ScrollItem(Clone)#0/m_objIncrease_GUI/m_btnPurchase [disabled]", ad );
			Assert.Equal( 600, Int( run, "DataManager.Cool_Time.nGold_Buff_Sec" ) );

			// Shop item #1 is bought with Pays on. Afterwards, item #1 on this page grants the EXP
			// buff with no ad line in the output, and its timer is 180 seconds.
			run.Call( "UnityEngine.Purchasing.StandInStore.set_Pays", true );
			run.Do( "click MainGUI_Ctrl.Evt_Btn_PageShop" );
			run.Do( "click Shop_ScrollItem#1.Evt_Btn_Purchase" );
			run.Do( "click MainGUI_Ctrl.Evt_Btn_SwordIncrease" );
			Assert.DoesNotContain( "[UnityAds]", run.Do( "click IncreaseSword_ScrollItem#1.Evt_Btn_Purchace" ) );
			Assert.Equal( 180, Int( run, "DataManager.Cool_Time.nExp_Buff_Sec" ) );
		}
	}

	// Auto skill and jewel skill levels; "get abrasive" pays its growing gold through an ad.
	[Fact]
	public void Skill_increase_page_buys_skills_and_the_ad_reward()
	{
		using( GameRun run = new GameRun().ToForge( wait: false ) )
		{
			// Balances are read after the page opens, so the deltas below cover only the two skill
			// purchases.
			run.Do( "click MainGUI_Ctrl.Evt_Btn_SKillIncrease" );
			int gold = Int( run, "DataManager.Point_Data.nGold_Point" );
			int abrasive = Int( run, "DataManager.Point_Data.nAbrasive_Point" );

			// Auto Forge Lv.1 sets the auto forge time to 10. Item #2 then takes the capacity
			// level to 1 and capacity max to 12. The two presses together cost 1000 gold and 10
			// abrasive.
			Assert.Contains( "m_Skill_ScrollItem(Clone)#11/m_objIncrease_GUI/m_lb_Title: Auto Forge Lv.1", run.Do( "click IncreaseSkill_ScrollItem#11.Evt_Btn_Purchace" ) );
			Assert.Equal( 10f, (float)run.Get( "DataManager.Skill_Increase_Value.nAuto_Forge_Time" ) );
			run.Do( "click IncreaseSkill_ScrollItem#2.Evt_Btn_Purchace" );
			Assert.Equal( 1, Int( run, "DataManager.Skill_Data.nCapacity_Max_LV" ) );
			Assert.Equal( 12, Int( run, "DataManager.Skill_Increase_Value.nCapacity_Max" ) );
			Assert.Equal( gold - 1000, Int( run, "DataManager.Point_Data.nGold_Point" ) );
			Assert.Equal( abrasive - 10, Int( run, "DataManager.Point_Data.nAbrasive_Point" ) );

			// The ad reward adds 10000 gold, puts a 600-second cooldown on the ad and disables its
			// button. Reopening the page shows the next reward as 11000, which is 1000 more.
			string ad = run.Do( "click IncreaseSkill_ScrollItem#0.Evt_Btn_Purchace" );
			Assert.Contains( "[UnityAds] rewardedVideo: Finished", ad );
			Assert.Contains( "m_Skill_ScrollItem(Clone)#0/m_objIncrease_GUI/m_btnPurchase [disabled]", ad );
			Assert.Equal( gold - 1000 + 10000, Int( run, "DataManager.Point_Data.nGold_Point" ) );
			Assert.Equal( 600, Int( run, "DataManager.Cool_Time.nAbrasive_AD_Sec" ) );
			Assert.Contains( "m_Skill_ScrollItem(Clone)#0/m_objIncrease_GUI/m_lb_Title: Get 11000 Gold", run.Do( "click MainGUI_Ctrl.Evt_Btn_SKillIncrease" ) );
		}
	}

	// A purchase raises one random slot, lists it and recomputes the values; without 300 abrasive
	// nothing happens.
	[Fact]
	public void Equipment_purchase_raises_one_slot()
	{
		using( GameRun run = new GameRun().ToForge( wait: false ) )
		{
			// The test expects 500 abrasive at the start; one purchase costs 300 and leaves 200.
			run.Do( "click MainGUI_Ctrl.Evt_Btn_Equipmnet" );
			Assert.Equal( 500, Int( run, "DataManager.Point_Data.nAbrasive_Point" ) );
			// Each slot's level-1 value, as the equipment tables hold it.
			string[][] slots = { new[] { "nHelmet_LV", "nDamage", "20" }, new[] { "nArmor_LV", "fStamina", "1" },
				new[] { "nGloves_LV", "nCriticalDmg", "20" }, new[] { "nBoots_LV", "fCriticalRate", "0.5" },
				new[] { "nNecklace_LV", "nPVP_HP", "50" }, new[] { "nEarring_LV", "nPVP_HP", "50" }, new[] { "nRing_LV", "nPVP_Damage", "10" } };

			string bought = run.Do( "click Equipment_ScrollItem#0.Evt_Btn_Purchase" );
			Assert.Contains( "m_Equipment_ScrollItem(Clone)#2/m_objEquipItem_GUI/m_objEquipment_GUI/m_lb_Level: Lv.1", bought );
			Assert.Contains( "m_objPurchase_GUI/m_btnPurchase [disabled]", bought );
			Assert.Equal( 200, Int( run, "DataManager.Point_Data.nAbrasive_Point" ) );
			// Exactly one slot level may be nonzero, and that slot's value must equal its level-1
			// table value. Necklace and Earring both map to nPVP_HP, so either of them yields 50.
			int raised = 0;
			foreach( string[] slot in slots )
			{
				if( Int( run, "DataManager.Equipment_Data." + slot[0] ) == 0 ) continue;
				raised++;
				// The invariant culture makes "0.5" parse the same under any locale.
				Assert.Equal( double.Parse( slot[2], System.Globalization.CultureInfo.InvariantCulture ), System.Convert.ToDouble( run.Get( "DataManager.Equipment_Value." + slot[1] ) ) );
			}
			Assert.Equal( 1, raised );

			// With 200 abrasive, below the 300 cost, a second press changes nothing.
			run.Do( "click Equipment_ScrollItem#0.Evt_Btn_Purchase" );
			Assert.Equal( 200, Int( run, "DataManager.Point_Data.nAbrasive_Point" ) );
		}
	}

	// Banner and full-screen ads until ad skip, the AD warning when a rewarded ad fails, the buff
	// timer and a buff toggle.
	[Fact]
	public void Ads_banner_warning_buff_timer_and_toggle()
	{
		// No ToForge here, so the test itself starts the game and skips the story.
		using( GameRun run = new GameRun() )
		{
			// A banner that failed to load is requested again the next time the forge opens.
			run.Do( "click TitleGUI_Ctrl.Evt_Btn_GameStart" );
			// The banner is made to fail only during the skip. After a hunt stage is opened and
			// closed, the forge shows the banner at the top.
			run.Call( "GoogleMobileAds.Api.BannerView.set_Fails", true );
			Assert.Contains( "[AdMob] banner failed to load", run.Do( "click StoryGUI_Ctrl.Evt_Btn_Skip" ) );
			run.Call( "GoogleMobileAds.Api.BannerView.set_Fails", false );
			run.Do( "wait 2" );
			run.Do( "click MainGUI_Ctrl.Evt_Btn_Hunt" );
			run.Do( "click StageSelcte_Wnd.Evt_Btn_Hunt_Stage StageBtn_Object#0" );
			run.Do( "click HuntGUI_Ctrl.Evt_Btn_StageClose" );
			Assert.Contains( "[AdMob] banner shown at Top", run.Do( "click HuntGUI_Ctrl.Evt_Btn_StageClose_OK" ) );

			// With rewarded ads failing, the press opens the AD warning window instead of the
			// page, and the gold buff stays at 0. OK closes the window.
			run.Call( "UnityEngine.Advertisements.Advertisement.set_Fails", true );
			run.Do( "click MainGUI_Ctrl.Evt_Btn_SwordIncrease" );
			string failed = run.Do( "click IncreaseSword_ScrollItem#0.Evt_Btn_Purchace" );
			Assert.Contains( "[UnityAds] rewardedVideo: Failed", failed );
			Assert.Contains( "GUIManager/m_objADWarningWnd/m_lbAD_Warn:", failed );
			Assert.DoesNotContain( "SwordIncerase_Ctrl/", failed );
			Assert.Equal( 0, Int( run, "DataManager.Cool_Time.nGold_Buff_Sec" ) );
			Assert.DoesNotContain( "m_objADWarningWnd", run.Do( "click GUIManager.Evt_Btn_AdWarningWnd_OK" ) );

			run.Call( "UnityEngine.Advertisements.Advertisement.set_Fails", false );
			run.Do( "click MainGUI_Ctrl.Evt_Btn_SwordIncrease" );
			run.Do( "click IncreaseSword_ScrollItem#1.Evt_Btn_Purchace" );
			// With ads working again, the EXP buff label is counting down 3 seconds after the
			// purchase.
			Assert.Contains( "AD_Buf_Ctrl/m_objExpBuf/m_lbExpBuf_Time: 02:5", run.Do( "wait 3" ) );

			run.Do( "click MainGUI_Ctrl.Evt_Btn_SKillIncrease" );
			// Buying Auto Forge turns its buff on. The toggle turns it off, and the label keeps
			// LV.1.
			run.Do( "click IncreaseSkill_ScrollItem#11.Evt_Btn_Purchace" );
			run.Do( "click MainGUI_Ctrl.Evt_Btn_PageClose" );
			Assert.True( (bool)run.Get( "DataManager.Skill_Buff_State.bAuto_Forge_Buff" ) );
			Assert.Contains( "MainGUI_Ctrl/m_objBuffGUI/m_cBuff_Auto_Forge/m_lb_Lv: LV.1", run.Do( "click Buff_Object#0.Evt_Btn_BuffON_OFF" ) );
			Assert.False( (bool)run.Get( "DataManager.Skill_Buff_State.bAuto_Forge_Buff" ) );

			// Buying shop item #1 hides the banner, and opening the equipment page afterwards
			// produces no ad lines.
			run.Call( "UnityEngine.Purchasing.StandInStore.set_Pays", true );
			run.Do( "click MainGUI_Ctrl.Evt_Btn_PageShop" );
			Assert.Contains( "[AdMob] banner hidden", run.Do( "click Shop_ScrollItem#1.Evt_Btn_Purchase" ) );
			Assert.DoesNotContain( "[AdMob]", run.Do( "click MainGUI_Ctrl.Evt_Btn_Equipmnet" ) );
		}
	}
}
