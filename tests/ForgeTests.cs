// Sword forging, the notice window, the sale window and the timers.
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class ForgeTests
{
    [Fact]
    public void Sword_forging()
    {
        // Starts a new game in its own temp data folder, skips the story, waits 2 s at the forge
        // and closes the first tutorial window before any tap.
        using (GameRun run = new GameRun().ToForge(close: true))
        {
            // Taps the anvil until the sword is at level 2, at most 200 times; TapToLevel fails
            // the test if level 2 is not reached, and the list holds one screen per tap, so its
            // count is the number of taps.
            List<string> taps = run.TapToLevel(2, 200);
            // The last screen is the one printed by the tap that reached level 2.
            string screen = taps.Last();
            // Every tap is a hammer hit, whatever the draws.
            Assert.Equal(taps.Count, (int)run.Get("DataManager.Quest_List.m_arrQuestValue[0]"));
            Assert.Equal(taps.Count, (int)run.Get("DataManager.ReaderBoard.Readerboard_Sword"));
            Assert.Equal(1, (int)run.Get("DataManager.UnLock.SwordIDX"));
            Assert.Contains("SwordGUI_Ctrl/m_LbSword_Level_2: LV: 2", screen);
            Assert.Contains("ObjectViewGUI_Ctrl/m_lbLevel: Lv.2", screen);
            Assert.Contains("Image/Game/SWORD/2", run.Get("SwordUpgrade_Ctrl.instance.m_spSword.sprite.name").ToString());
            Assert.Contains("Sound/HAMMER_SUCCESS", screen);
        }
    }

    [Fact]
    public void Notice_window_shows_a_tip_once()
    {
        // Declared outside the first run so the second run can reopen the same save folder.
        string data;
        using (GameRun run = new GameRun().ToForge(close: true))
        {
            data = run.DataPath;
            string screen = run.TapToLevel(5, 400).Last();
            Assert.Contains("NoticeWnd_Ctrl/m_lbTitle: Time to Hunt", screen);
            // The pattern needs at least one non-space character after the label, so some tip text
            // must be shown, whatever it says.
            Assert.Matches(@"NoticeWnd_Ctrl/m_lbScript: \S", screen);
            Assert.True((bool)run.Get("Character_Object.instance.gameObject.activeInHierarchy"));
            Assert.Contains("NOTI_10_11", run.Get("Character_Object.instance.m_texCharacter.mainTexture.name").ToString());

            screen = run.Do("click NoticeWnd_Ctrl.Evt_Btn_Done");
            Assert.DoesNotContain("NoticeWnd_Ctrl/", screen);
            Assert.False((bool)run.Get("Character_Object.instance.gameObject.activeInHierarchy"));
            // A later anvil tap must not bring the notice back.
            screen = run.Do("tap 360 640");
            Assert.DoesNotContain("NoticeWnd_Ctrl/", screen);
            // Quitting saves the game into DataPath, which the restart below reads.
            run.Do("quit");
        }
        // Passing the earlier folder restarts on that save instead of a fresh temp folder.
        using (GameRun run = new GameRun(data))
        {
            Assert.Contains("LV: 5", run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart"));
            // The tip was already shown before the save, so a tap at the saved level 5 shows no
            // notice.
            Assert.DoesNotContain("NoticeWnd_Ctrl/", run.Do("tap 360 640"));
        }
    }

    // The double EXP ad of the sword-increase page: every tap then lands two sure hits.
    static void ExpBuff(GameRun run)
    {
        run.Do("click MainGUI_Ctrl.Evt_Btn_SwordIncrease");
        run.Do("click IncreaseSword_ScrollItem#1.Evt_Btn_Purchace");
        // The page is closed because a tap while a page is open is no hammer hit, as the
        // last-but-one test shows.
        run.Do("click MainGUI_Ctrl.Evt_Btn_PageClose");
    }

    [Fact]
    public void Sale_window_offered_once_at_level_17_unpaid_grants_nothing()
    {
        using (GameRun run = new GameRun().ToForge(close: true))
        {
            // With two sure hits per tap, level 17 is reached well within the 400-tap bound.
            ExpBuff(run);
            string screen = run.TapToLevel(17, 400).Last();
            Assert.DoesNotContain("SaleWnd_Ctrl/", screen);     // the level-up popup comes first
            run.Do("wait 1");
            // Closes the level-up object view; the next anvil tap then brings up the sale window.
            run.Do("click ObjectViewGUI_Ctrl.Evt_Btn_View");
            screen = run.Do("tap 360 640");
            Assert.Contains("SaleWnd_Ctrl/m_objSaleLabels/m_lbSaleRate: 50% SALE!", screen);

            int gold = (int)run.Get("DataManager.Point_Data.nGold_Point");
            int abrasive = (int)run.Get("DataManager.Point_Data.nAbrasive_Point");
            // The store is not set to pay here, so the purchase closes the window and neither
            // balance changes.
            screen = run.Do("click SaleWnd_Ctrl.Evt_Btn_Purchase");
            Assert.DoesNotContain("SaleWnd_Ctrl/", screen);
            Assert.Equal(gold, (int)run.Get("DataManager.Point_Data.nGold_Point"));
            Assert.Equal(abrasive, (int)run.Get("DataManager.Point_Data.nAbrasive_Point"));
            Assert.Equal(0, (int)run.Get("AddOnDataManager.PURCHASE_TIMER.Sec_Sale_1"));
            // The window is offered once: a further tap does not reopen it.
            Assert.DoesNotContain("SaleWnd_Ctrl/", run.Do("tap 360 640"));
        }
    }

    [Fact]
    public void Timers_count_down_with_the_ticks()
    {
        using (GameRun run = new GameRun().ToForge(close: true))
        {
            run.Do("click MainGUI_Ctrl.Evt_Btn_SwordIncrease");
            run.Do("click IncreaseSword_ScrollItem#0.Evt_Btn_Purchace");
            // Item #0 and then the EXP ad are bought so the timers read below are running when the
            // wait starts.
            run.Do("click MainGUI_Ctrl.Evt_Btn_PageClose");
            ExpBuff(run);
            run.Do("click MainGUI_Ctrl.Evt_Btn_SKillIncrease");
            run.Do("click IncreaseSkill_ScrollItem#11.Evt_Btn_Purchace");    // auto forge Lv.1
            run.Do("click MainGUI_Ctrl.Evt_Btn_PageClose");
            string[] timers = { "nGold_Buff_Sec", "nGold_AD_Sec", "nExp_Buff_Sec", "nExp_AD_Sec", "nPVP" };
            int[] before = new int[timers.Length];
            for (int i = 0; i < timers.Length; i++) before[i] = (int)run.Get("DataManager.Cool_Time." + timers[i]);
            // This timer is a float, unlike the int timers above, so it is compared to one decimal
            // place below.
            float forge = (float)run.Get("DataManager.Cool_Time.nAuto_Forge_Sec");
            string screen = run.Do("wait 5");
            for (int i = 0; i < timers.Length; i++) Assert.Equal(before[i] - 5, (int)run.Get("DataManager.Cool_Time." + timers[i]));
            Assert.Equal(forge - 5f, (float)run.Get("DataManager.Cool_Time.nAuto_Forge_Sec"), 1);
            // Only the "02:5" prefix is checked, so any remaining time from 02:50 to 02:59 passes.
            Assert.Contains("AD_Buf_Ctrl/m_objExpBuf/m_lbExpBuf_Time: 02:5", screen);
        }
    }

    [Fact]
    public void Forge_hits_from_exp_buff_open_page_and_auto_forge()
    {
        using (GameRun run = new GameRun().ToForge(close: true))
        {
            // The EXP buff: each tap lands two hits that cannot fail.
            ExpBuff(run);
            run.Taps(5);
            run.Do("wait 0.2");
            // 5 taps × 2 hits = 10 EXP and 10 success sounds.
            Assert.Equal(10, (int)run.Get("DataManager.Sword_Data.nSword_EXP"));
            Assert.Equal(10, run.Sounds("Sound/HAMMER_SUCCESS"));
            Assert.Equal(0, run.Sounds("Sound/HAMMER_FAIL"));

            // A tap while a page is open is no hammer hit.
            run.Do("click MainGUI_Ctrl.Evt_Btn_SKillIncrease");
            run.Do("tap 360 640");
            // The quest counter is 5, not 10: it counts the five anvil taps, not the hits, and the
            // tap on the open page adds nothing.
            Assert.Equal(5, (int)run.Get("DataManager.Quest_List.m_arrQuestValue[0]"));

            // Auto forge Lv.1: three hits at once, then every 10 s, on no tap.
            run.Do("click IncreaseSkill_ScrollItem#11.Evt_Btn_Purchace");
            run.Do("click MainGUI_Ctrl.Evt_Btn_PageClose");
            run.Do("wait 21");
            // 10 earlier hits + 3 at purchase + 3 at 10 s + 3 at 20 s = 19; wait 21 covers both 10
            // s ticks.
            Assert.Equal(19, run.Sounds("Sound/HAMMER_SUCCESS"));
            // Auto-forge hits are no taps, so the quest counter stays at 5.
            Assert.Equal(5, (int)run.Get("DataManager.Quest_List.m_arrQuestValue[0]"));
        }
    }

    [Fact]
    public void Sale_paid_grants_the_pack_and_its_purchase_timer_counts_down()
    {
        using (GameRun run = new GameRun().ToForge(close: true))
        {
            ExpBuff(run);
            run.TapToLevel(17, 400);
            run.Do("wait 1");
            run.Do("click ObjectViewGUI_Ctrl.Evt_Btn_View");
            // Same path to the sale window as the unpaid test: level 17, close the level view,
            // then one tap.
            run.Do("tap 360 640");
            int gold = (int)run.Get("DataManager.Point_Data.nGold_Point");
            int abrasive = (int)run.Get("DataManager.Point_Data.nAbrasive_Point");
            // Invokes the static setter of Pays so the store now completes purchases.
            run.Call("UnityEngine.Purchasing.StandInStore.set_Pays", true);
            Assert.DoesNotContain("SaleWnd_Ctrl/", run.Do("click SaleWnd_Ctrl.Evt_Btn_Purchase"));
            Assert.Equal(gold + 500000, (int)run.Get("DataManager.Point_Data.nGold_Point"));
            Assert.Equal(abrasive + 400, (int)run.Get("DataManager.Point_Data.nAbrasive_Point"));
            int timer = (int)run.Get("AddOnDataManager.PURCHASE_TIMER.Sec_Sale_1");
            run.Do("wait 5");
            // After a paid purchase the sale's purchase timer is running, so it drops by exactly 5
            // over the wait.
            Assert.Equal(timer - 5, (int)run.Get("AddOnDataManager.PURCHASE_TIMER.Sec_Sale_1"));
        }
    }
}
