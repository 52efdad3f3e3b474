// Library and object view, quests, milestone rewards, setup, cloud save, achievements and
// leaderboards, the speed-hack guard, analytics through IGAWorks.
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The tests drive the game only through GameRun commands such as click, tap, type, key, wait and
/// quit. They check the screen text each command returns, plus values read by path with Get or
/// computed with Call. Each test opens its own run, and most checks compare a counter before and
/// after one command. Tests about saved state keep the run's DataPath and open a second GameRun on
/// it, so what the first run stored is what the second one loads.
/// </summary>
public class PagesTests
{
    /// <summary>
    /// Reads the counter by path on each call, so a test can capture it before a command and
    /// compare afterwards, whatever the starting amount.
    /// </summary>
    static int Abrasive(GameRun run) { return (int)run.Get("DataManager.Point_Data.nAbrasive_Point"); }
    static int Gold(GameRun run) { return (int)run.Get("DataManager.Point_Data.nGold_Point"); }

    /// <summary>
    /// A screen line prefix for the sword rows of the library list; a test appends "#n" for the row
    /// and then the child button path.
    /// </summary>
    const string SwordRow = "Library_Ctrl/m_Lib_Sword_Scroll/m_Lib_Sword_Scroll_View/m_Lib_Sword_Scroll_Grid/m_Lib_Sword_ScrollItem(Clone)";
    const string View = "ObjectViewGUI_Ctrl.instance.m_cObjectView_Ctrl";

    [Fact]
    public void Library_shows_unlocked_entries_and_an_entry_opens_the_object_view()
    {
        using (GameRun run = new GameRun().ToForge(close: true))
        {
            // The sword is brought to level 4 first, which the opened entry later shows as Lv.4
            // with sprite SWORD/4.
            run.TapToLevel(4, 3000);
            string lib = run.Do("click MainGUI_Ctrl.Evt_Btn_Library");
            // Row #0's third button and row #1's first are open, while row #1's second is locked
            // by both its state and its "Locked" label.
            Assert.Contains(SwordRow + "#0/m_btnInven_3 [enabled]", lib);
            Assert.Contains(SwordRow + "#1/m_btnInven_1 [enabled]", lib);
            Assert.Contains(SwordRow + "#1/m_btnInven_2 [disabled]", lib);
            Assert.Contains(SwordRow + "#1/m_btnInven_2/m_lbInven_2: Locked", lib);

            // Opening an entry replaces the list with a detail view: the level label and a back
            // button show, and no sword row lines remain.
            string entry = run.Do("click Library_ScrollItem#1.Evt_Btn_Inven_1");
            Assert.Contains("Library_Ctrl/m_lbLevel: Lv.4", entry);
            Assert.Contains("Library_Ctrl/m_btnInven_Sword [enabled]", entry);
            Assert.DoesNotContain(SwordRow, entry);
            Assert.True((bool)run.Get(View + ".gameObject.activeInHierarchy"));
            Assert.Equal("Image/Game/SWORD/4", run.Get(View + ".m_spViewSword.sprite.name"));

            // The back button brings the rows back and hides the object view again.
            Assert.Contains(SwordRow + "#1/m_btnInven_1 [enabled]", run.Do("click Library_Ctrl.Evt_Btn_Inven_Sword"));
            Assert.False((bool)run.Get(View + ".gameObject.activeInHierarchy"));

            // No gem made and no monster hunted yet: both tabs are all locked.
            string jewel = run.Do("click Library_Ctrl.Evt_Activate_Jewel");
            Assert.Contains("m_Lib_Jewel_ScrollItem(Clone)#0/m_btnInven_1 [disabled]", jewel);
            // Searching only from the first "Library_Ctrl/" line ignores enabled buttons elsewhere
            // on screen; if that text were missing, Substring(-1) would throw and fail the test.
            Assert.DoesNotContain("[enabled]", jewel.Substring(jewel.IndexOf("Library_Ctrl/")));
            string monster = run.Do("click Library_Ctrl.Evt_Activate_Monster");
            Assert.Contains("m_Lib_Monster_ScrollItem(Clone)#0/m_btnInven_1/m_lbInven_1: Locked", monster);
            // Switching to the monster tab drops the jewel list lines from the screen.
            Assert.DoesNotContain("m_Lib_Jewel_Scroll", monster);

            // A gem entry opened from the gems tab while a sword entry is open shows the gem alone.
            run.Do("click MainGUI_Ctrl.Evt_Btn_PageClose");
            run.Do("click GUIManager.Evt_Btn_Upgrade");
            // Making one gem here is what gives the gems tab an entry to open below.
            run.Do("click GemGUI_Ctrl.Evt_Btn_Make_Gem");
            run.Do("click GUIManager.Evt_Btn_Upgrade");
            run.Do("click MainGUI_Ctrl.Evt_Btn_Library");
            run.Do("click Library_ScrollItem#1.Evt_Btn_Inven_1");
            string tab = run.Do("click Library_Ctrl.Evt_Activate_Jewel");
            // Finds which of gem row #0's three buttons is enabled; FindIndex is zero-based, so +1
            // turns it into the kind number (only button 2 enabled gives index 1, kind 2), and
            // none enabled gives kind 0.
            int kind = System.Array.FindIndex(new[] { 1, 2, 3 }, n => tab.Contains("m_Lib_Jewel_ScrollItem(Clone)#0/m_btnInven_" + n + " [enabled]")) + 1;
            string gem = run.Do("click Library_ScrollItem#20.Evt_Btn_Inven_" + kind);
            Assert.Contains("sprite ObjectView_Ctrl/m_spViewJewel: Image/Game/GEM/", gem);
            Assert.Contains("Library_Ctrl/m_btnInven_Jewel [enabled]", gem);
            // The gem view replaces the sword view, and the sword back button gives way to the
            // jewel one.
            Assert.DoesNotContain("m_spViewSword", gem);
            Assert.DoesNotContain("Library_Ctrl/m_btnInven_Sword", gem);
        }
    }

    [Fact]
    public void Quests_claim_one_claim_all_and_every_fifth_claim_all_shows_an_ad()
    {
        using (GameRun run = new GameRun().ToForge(close: true))
        {
            // Exactly 100 taps fill quest 0 to 100 / 100, worth 5 points, while quest 1 stays
            // unclaimable.
            run.Taps(100);
            string page = run.Do("click MainGUI_Ctrl.Evt_Btn_Quest");
            Assert.Contains("m_Quest_ScrollItem(Clone)#0/m_lb_ClearValue: 100 / 100", page);
            Assert.Contains("m_Quest_ScrollItem(Clone)#0/m_BtnGetPoint [enabled]", page);
            Assert.Contains("m_Quest_ScrollItem(Clone)#1/m_BtnGetPoint [disabled]", page);
            Assert.Contains("Quest_Ctrl/m_lbPointTotal: 5", page);

            int abrasive = Abrasive(run);
            // A single claim pays 5 abrasive and resets quest 0 to 0 / 100; with nothing else
            // complete, claim-all goes disabled.
            string claimed = run.Do("click Quest_ScrollItem#0.Evt_Btn_GetPoint");
            Assert.Equal(abrasive + 5, Abrasive(run));
            Assert.Contains("m_Quest_ScrollItem(Clone)#0/m_lb_ClearValue: 0 / 100", claimed);
            Assert.Contains("Quest_Ctrl/m_btnGetPointAll [disabled]", claimed);

            // Each round refills quest 0 with 100 taps and uses claim-all: round 4 also pays a
            // further 30, and only round 5, the fifth claim-all, plays an ad to its end.
            for (int round = 1; round <= 5; round++)
            {
                run.Do("click MainGUI_Ctrl.Evt_Btn_PageClose");
                run.Taps(100);
                Assert.Contains("Quest_Ctrl/m_btnGetPointAll [enabled]", run.Do("click MainGUI_Ctrl.Evt_Btn_Quest"));
                abrasive = Abrasive(run);
                string all = run.Do("click Quest_Ctrl.Evt_Btn_GetPointAll");
                Assert.Equal(abrasive + (round == 4 ? 5 + 30 : 5), Abrasive(run));
                Assert.Equal(round == 5, all.Contains("[UnityAds] video: Finished"));
            }
            // After the last claim-all, quest 0 is back at 0 while quest 1's stored value is 100.
            Assert.Equal(0, (int)run.Get("DataManager.Quest_List.m_arrQuestValue[0]"));
            Assert.Equal(100, (int)run.Get("DataManager.Quest_List.m_arrQuestValue[1]"));
        }
    }

    /// <summary>
    /// Row #1 of the reward list is the level-10 milestone checked below.
    /// </summary>
    const string Row10 = "Reward_Ctrl/m_Reward_Scroll_Grid/m_Reward_ScrollItem(Clone)#1/m_objReward_GUI/";

    [Fact]
    public void Milestone_reward_is_claimed_once_and_the_claim_is_saved()
    {
        // Kept outside the using block so a second run can reopen the same save.
        string dataPath;
        using (GameRun run = new GameRun().ToForge(close: true))
        {
            dataPath = run.DataPath;
            run.TapToLevel(10, 3000);
            string page = run.Do("click MainGUI_Ctrl.Evt_Btn_Reward");
            Assert.Contains(Row10 + "m_lb_ClearValue: 10 / 10", page);
            Assert.Contains(Row10 + "m_BtnGetReward [enabled]", page);
            Assert.Contains("m_Reward_ScrollItem(Clone)#2/m_objReward_GUI/m_BtnGetReward [disabled]", page);

            int abrasive = Abrasive(run);
            string claimed = run.Do("click Reward_ScrollItem#1.Evt_Btn_GetReward");
            Assert.Equal(abrasive + 50, Abrasive(run));
            Assert.Contains(Row10 + "m_lbBtnReward: -", claimed);
            Assert.Contains(Row10 + "m_BtnGetReward [disabled]", claimed);
            // A second claim on a claimed row pays nothing.
            run.Do("click Reward_ScrollItem#1.Evt_Btn_GetReward");
            Assert.Equal(abrasive + 50, Abrasive(run));
            run.Do("quit");
        }
        using (GameRun again = new GameRun(dataPath))
        {
            again.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            // The claim comes back from the save as the entry "SWORD_LV_10", so its button stays
            // disabled and pays nothing.
            Assert.Contains("SWORD_LV_10", (List<string>)again.Get("AddOnDataManager.GET_REWARD.m_lstGetReward"));
            int abrasive = Abrasive(again);
            string page = again.Do("click MainGUI_Ctrl.Evt_Btn_Reward");
            Assert.Contains(Row10 + "m_BtnGetReward [disabled]", page);
            again.Do("click Reward_ScrollItem#1.Evt_Btn_GetReward");
            Assert.Equal(abrasive, Abrasive(again));
        }
    }

    [Fact]
    public void Setup_sound_and_music_toggles_language_urls_credits_and_quit()
    {
        string dataPath;
        using (GameRun run = new GameRun().ToForge(close: true))
        {
            dataPath = run.DataPath;
            run.Do("click MainGUI_Ctrl.Evt_Btn_PageSetup");
            // Opening the sound setup plays the button sound, so sound starts switched on.
            Assert.Contains("sounds: Sound/BUTTON", run.Do("click Setup_Ctrl.Evt_Btn_SoundSetup"));

            // Sound off: the toggle's own click and the hammer are silent; music off stops the track and on restarts it.
            Assert.DoesNotContain("sounds:", run.Do("click Setup_Ctrl.Evt_Btn_Sound"));
            string musicOff = run.Do("click Setup_Ctrl.Evt_Btn_Music");
            Assert.Contains("music: none", musicOff);
            Assert.DoesNotContain("sounds:", musicOff);
            string musicOn = run.Do("click Setup_Ctrl.Evt_Btn_Music");
            Assert.Contains("music: Music/SWORD_UPGRADE", musicOn);
            // The pattern allows the music line but fails on any sounds line that names a Sound/
            // clip.
            Assert.DoesNotMatch("sounds:.*Sound/", musicOn);
            run.Do("click MainGUI_Ctrl.Evt_Btn_PageClose");
            // Five forge taps stay silent too, checked over all their screens joined together.
            Assert.DoesNotMatch("sounds:.*Sound/", string.Concat(run.Taps(5)));
            run.Do("click MainGUI_Ctrl.Evt_Btn_PageSetup");
            run.Do("click Setup_Ctrl.Evt_Btn_SoundSetup");
            // Switching sound back on makes its own click audible.
            Assert.Contains("sounds: Sound/BUTTON", run.Do("click Setup_Ctrl.Evt_Btn_Sound"));

            // Language: every label follows, the hidden AD warning too.
            string english = (string)run.Get("GUIManager.instance.m_lbAD_Warn.text");
            run.Do("click MainGUI_Ctrl.Evt_Btn_PageSetup");
            string list = run.Do("click Setup_Ctrl.Evt_Btn_Language");
            Assert.Contains("m_Lang_ScrollItem(Clone)#1/m_lb_Language: 한국어", list);
            string korean = run.Do("click Language_ScrollItem#1.Evt_Btn_Select_Lang");
            Assert.Contains("MainGUI_Ctrl/m_objBottomGUI/m_LbSwordIncrease: 검 강화", korean);
            Assert.Equal("쿠폰", run.Get("GUIManager.instance.m_cMainGUI_Ctrl.m_cSetup_Ctrl.m_lbBtnCouponTitle.text"));
            Assert.DoesNotContain("Sword Upgrades", korean);
            Assert.NotEqual(english, run.Get("GUIManager.instance.m_lbAD_Warn.text"));
            // Compares with the language table's text for the key rather than with a literal.
            Assert.Equal(run.Call("Language_Data.Req_Get_Language_GUI", "ID_WND_AD_WARN"), run.Get("GUIManager.instance.m_lbAD_Warn.text"));

            run.Do("click MainGUI_Ctrl.Evt_Btn_PageSetup");
            // The review and community buttons only log OpenURL lines, which the test matches.
            Assert.Contains("OpenURL https://store.example/apps/details?id=com.example.swordgame", run.Do("click Setup_Ctrl.Evt_Btn_Review"));
            Assert.Contains("OpenURL http://cafe.community.example/gamestudio", run.Do("click Setup_Ctrl.Evt_Btn_Community"));
            // Credits closes the setup panel, so none of its lines remain.
            Assert.DoesNotContain("Setup_Ctrl/m_objSetup/", run.Do("click Setup_Ctrl.Evt_Btn_Credit"));

            run.Do("click MainGUI_Ctrl.Evt_Btn_PageSetup");
            run.Do("click MainGUI_Ctrl.Evt_Btn_Quit_OK");
            Assert.True(run.Ended);
        }
        using (GameRun again = new GameRun(dataPath))
        {
            // A fresh run on the same save keeps the chosen language in the main labels and keeps
            // sound on.
            Assert.Contains("MainGUI_Ctrl/m_objMiddleGUI/m_LbHunt: 사냥", again.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart"));
            Assert.True((bool)again.Get("DataManager.Setup_Data.bSound"));
        }
    }

    [Fact]
    public void Setup_coupons_through_the_IGAWorks_dialog_and_the_coupon_table()
    {
        using (GameRun run = new GameRun().ToForge(close: true))
        {
            run.Do("click MainGUI_Ctrl.Evt_Btn_PageSetup");
            int abrasive = Abrasive(run);
            // This coupon path goes through the plugin's dialog: an unknown code is reported, and
            // a known one pays 100 abrasive and shows the reward animation.
            Assert.Contains("[IGAWorks] coupon dialog open", run.Do("click Setup_Ctrl.Evt_Btn_Coupon"));
            Assert.Contains("[IGAWorks] coupon BOGUS unknown", run.Do("type Coupon.code BOGUS"));
            string igaw = run.Do("type Coupon.code IGAW100");
            Assert.Contains("Setup_Ctrl/m_objCouponRewardAni/m_lbCouponAbrasive: +100", igaw);
            Assert.Equal(abrasive + 100, Abrasive(run));

            // Upper or lower case of a table code pays once; a disabled code pays nothing.
            int gold = Gold(run);
            abrasive = Abrasive(run);
            // Table codes are typed into the input label and confirmed with Done; this one pays
            // 100000 gold and 100 abrasive.
            run.Do("type Setup_Ctrl.m_lbCouponInput GIFT100");
            Assert.Contains("m_lbCouponGold: +100000", run.Do("click Setup_Ctrl.Evt_Btn_Coupon_Done"));
            Assert.Equal(gold + 100000, Gold(run));
            Assert.Equal(abrasive + 100, Abrasive(run));
            // A repeat, its lower-case form, OLDCODE and "Welcome" all leave gold unchanged, but
            // "welcome" afterwards pays 10000.
            foreach (string code in new[] { "GIFT100", "gift100", "OLDCODE", "Welcome" })
            {
                run.Do("type Setup_Ctrl.m_lbCouponInput " + code);
                run.Do("click Setup_Ctrl.Evt_Btn_Coupon_Done");
            }
            Assert.Equal(gold + 100000, Gold(run));
            run.Do("type Setup_Ctrl.m_lbCouponInput welcome");
            run.Do("click Setup_Ctrl.Evt_Btn_Coupon_Done");
            Assert.Equal(gold + 110000, Gold(run));
            // Only the two table coupons that paid are recorded as used, as ids 1 and 2.
            Assert.Equal(new List<int> { 1, 2 }, (List<int>)run.Get("AddOnDataManager.USED_COUPON.m_lstCouponUsed"));
        }
    }

    [Fact]
    public void Cloud_save_then_load_replaces_the_local_save_and_quits()
    {
        string dataPath;
        using (GameRun run = new GameRun().ToForge(close: true))
        {
            dataPath = run.DataPath;
            run.Taps(10);
            run.Do("click MainGUI_Ctrl.Evt_Btn_PageSetup");
            // Saving asks first, and only the OK button writes the saved game.
            Assert.Contains("m_objCloud_SaveOK/m_LbBtnCloudSaveOK", run.Do("click Setup_Ctrl.Evt_Btn_SaveData"));
            string saved = run.Do("click Setup_Ctrl.Evt_Btn_SaveData_OK");
            Assert.Contains("[PlayGames] saved game SWORD_SAVE_DATA.dat written", saved);
            // The saved game's played time is the time played so far, not the time of day.
            int played = int.Parse(System.Text.RegularExpressions.Regex.Match(saved, @"bytes, (\d+) s played\)").Groups[1].Value);
            Assert.InRange(played, (int)(float)run.Get("UnityEngine.Time.time") - 1, (int)(float)run.Get("UnityEngine.Time.time"));
            Assert.Contains("m_objCloud_DONE/m_LbBtnCloudDone", saved);
            Assert.DoesNotContain("m_objCloud_Wnd", run.Do("click Setup_Ctrl.Evt_Btn_CloudDone"));
            Assert.False(run.Ended);

            run.Do("click MainGUI_Ctrl.Evt_Btn_PageClose");
            run.Taps(10);
            // Ten more taps after the save put quest 0 at 20, so restoring the saved 10 shows the
            // load happened.
            Assert.Equal(20, (int)run.Get("DataManager.Quest_List.m_arrQuestValue[0]"));
            run.Do("click MainGUI_Ctrl.Evt_Btn_PageSetup");
            Assert.Contains("m_objCloud_LoadOK/m_LbBtnCloudLoadOK", run.Do("click Setup_Ctrl.Evt_Btn_ReloadData"));
            string loaded = run.Do("click Setup_Ctrl.Evt_Btn_ReloadData_OK");
            Assert.Contains("[PlayGames] saved game SWORD_SAVE_DATA.dat read", loaded);
            Assert.Contains("m_objCloud_DONE/m_LbBtnCloudDone", loaded);
            Assert.False(run.Ended);
            // After a load, Done ends the game.
            run.Do("click Setup_Ctrl.Evt_Btn_CloudDone");
            Assert.True(run.Ended);
        }
        using (GameRun again = new GameRun(dataPath))
        {
            Assert.Equal(10, (int)again.Get("DataManager.Quest_List.m_arrQuestValue[0]"));
            // The back key on the loaded message closes the page and quits as Done does, keeping the loaded save.
            again.ToForge(wait: false);
            again.Taps(10);
            again.Do("wait 11");
            again.Do("click MainGUI_Ctrl.Evt_Btn_PageSetup");
            again.Do("click Setup_Ctrl.Evt_Btn_ReloadData");
            Assert.Contains("m_objCloud_DONE/m_LbBtnCloudDone", again.Do("click Setup_Ctrl.Evt_Btn_ReloadData_OK"));
            // The back key on the load message ends the run as well, and the third run still reads
            // 10, so the taps made after loading are not kept.
            again.Do("key escape");
            Assert.True(again.Ended);
        }
        using (GameRun third = new GameRun(dataPath))
        {
            Assert.Equal(10, (int)third.Get("DataManager.Quest_List.m_arrQuestValue[0]"));
        }
    }

    [Fact]
    public void Achievements_and_leaderboards_reach_the_social_platform()
    {
        using (GameRun run = new GameRun().ToForge(close: true))
        {
            // Read once and checked after later commands, so the test expects new reports to show
            // up in these same dictionaries.
            var achievements = (IDictionary<string, double>)run.Get("GooglePlayGames.PlayGamesPlatform.ReportedAchievements");
            var scores = (IDictionary<string, long>)run.Get("GooglePlayGames.PlayGamesPlatform.ReportedScores");
            // One hundred taps report the level-1 sword achievement at 100% and nothing for level
            // 2.
            Assert.Contains("[ARCHIEVE] Sucess to Report Archieve Kind : Archieve_Level1_Sword", string.Concat(run.Taps(100)));
            Assert.Equal(100.0, achievements["YOUR_ACHIEVEMENT_ID_LEVEL1_SWORD"]);
            Assert.False(achievements.ContainsKey("YOUR_ACHIEVEMENT_ID_LEVEL2_SWORD"));
            Assert.Contains("[PlayGames] achievements: YOUR_ACHIEVEMENT_ID_LEVEL1_SWORD 100%", run.Do("click ArchieveManager.Req_ShowArchieveGUI"));

            // No score is reported before a cloud save; the save then reports five boards, with
            // sword at 100 and monster at 0.
            Assert.Empty(scores);
            run.Do("click MainGUI_Ctrl.Evt_Btn_PageSetup");
            run.Do("click Setup_Ctrl.Evt_Btn_SaveData");
            run.Do("click Setup_Ctrl.Evt_Btn_SaveData_OK");
            Assert.Equal(100L, scores["YOUR_LEADERBOARD_ID_SWORD"]);
            Assert.Equal(0L, scores["YOUR_LEADERBOARD_ID_MONSTER"]);
            Assert.Equal(5, scores.Count);
            string boards = run.Do("click ReaderBoardManager.Req_ShowReaderBoardGUI");
            Assert.Contains("[PlayGames] leaderboards: ", boards);
            Assert.Contains("YOUR_LEADERBOARD_ID_SWORD 100", boards);
            Assert.Contains("YOUR_LEADERBOARD_ID_MONSTER 0", boards);
        }
    }

    [Fact]
    public void Speed_hack_closes_the_game()
    {
        using (GameRun run = new GameRun().ToForge(close: true))
        {
            // Five seconds at normal speed leave the game running; at speed 3 it ends within five
            // seconds and logs the session end.
            run.Do("wait 5");
            Assert.False(run.Ended);
            run.Do("speedhack 3");
            string closed = run.Do("wait 5");
            Assert.True(run.Ended);
            Assert.Contains("[IGAWorks] Common.endSession", closed);
            Assert.Contains("the game has ended", run.Do("screen"));
        }
    }

    [Fact]
    public void Analytics_and_sessions_reach_IGAWorks()
    {
        using (GameRun run = new GameRun())
        {
            // Read straight after boot, before the forge: init, session start and a gold retention
            // event, but no BUY_ event.
            string boot = run.Do("screen");
            Assert.Contains("[IGAWorks] InitPlugin", boot);
            Assert.Contains("[IGAWorks] Common.startSession", boot);
            Assert.Contains("[IGAWorks] Adbrix.retention GET_GOLD_0", boot);
            Assert.DoesNotContain("Adbrix.retention BUY_", boot);

            run.ToForge(close: true);
            Assert.Contains("[IGAWorks] Adbrix.firstTimeExperience DONE_SWORDLEVEL_2", string.Concat(run.TapToLevel(2, 3000)));
            // Taps exactly what is left to fill quest 0; with the counter at 37 that is 63 taps,
            // and completing it logs mission 0.
            Assert.Contains("[IGAWorks] Adbrix.retention CLEAR_MISSON_0", string.Concat(run.Taps(100 - (int)run.Get("DataManager.Quest_List.m_arrQuestValue[0]"))));
            // Opening sword upgrades logs no BUY_ event.
            Assert.DoesNotContain("Adbrix.retention BUY_", run.Do("click MainGUI_Ctrl.Evt_Btn_SwordIncrease"));
            Assert.Contains("[IGAWorks] Common.endSession", run.Do("quit"));
        }
    }
}
