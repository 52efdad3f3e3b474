// Tutorial windows, sword view and object view, save and load across restarts, back key.
using System.IO;
using Xunit;

/// <summary>
/// Each test drives a GameRun through text commands (click, tap, drag, key, wait, quit) and reads
/// game fields by path with Get. A GameRun given an earlier run's DataPath starts from the save
/// that run left there, which is how the restarts below are made.
/// </summary>
public class FlowTests
{
    /// <summary>
    /// Taps the screen at 360,700 until the sword index differs from the one read before the loop,
    /// so the first change ends it; after 300 taps it gives up rather than hang.
    /// </summary>
    static void LevelUp(GameRun run)
    {
        int level = (int)run.Get("DataManager.Sword_Data.nSword_IDX");
        for (int i = 0; i < 300 && (int)run.Get("DataManager.Sword_Data.nSword_IDX") == level; i++) run.Do("tap 360 700");
    }

    /// <summary>
    /// An empty string before the first save, so a DoesNotContain check on it also passes when
    /// nothing has been saved yet.
    /// </summary>
    static string Saved(GameRun run)
    {
        string file = Path.Combine(run.DataPath, "SWORD_SAVE_DATA.dat");
        return File.Exists(file) ? File.ReadAllText(file) : "";
    }

    /// <summary>
    /// Joins each listed DataManager field and the two tutorial-window fields as name=value pairs,
    /// such as "Point_Data.nGold_Point=1000000 ", so one string comparison covers everything a save
    /// must keep.
    /// </summary>
    static string Snapshot(GameRun run)
    {
        string s = "";
        foreach (string p in new[] { "Point_Data.nGold_Point", "Point_Data.nAbrasive_Point", "Sword_Data.nSword_IDX", "Sword_Data.nSword_EXP",
            "m_lstGemObject.Count", "Gem_Bonus.nDamage", "Gem_Bonus.nCritical_Dmg", "Gem_Bonus.fCritical_per", "Tutorial.bStoryDone", "Tutorial.bTutorialDone" })
            s += p + "=" + run.Get("DataManager." + p) + " ";
        return s + "wnd=" + run.Get("AddOnDataManager.TUTORIAL_WND.nWnd_IDX") + " first=" + run.Get("AddOnDataManager.TUTORIAL_WND.bFirstReward");
    }

    [Fact]
    public void Tutorial_windows_pay_the_first_reward_once_and_show_each_page_in_its_state()
    {
        using (GameRun run = new GameRun())
        {
            run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            // Skipping lands on the forge while the first reward is being paid: the tutorial flag
            // is already set, but the shown gold is still counting up.
            string skip = run.Do("click StoryGUI_Ctrl.Evt_Btn_Skip");
            Assert.Contains("WELCOME!", skip);
            Assert.DoesNotContain("m_arrHelpWnds[0]", skip);      // the first page waits a second for the reward effects
            Assert.Contains("MainGUI_Ctrl/m_LbGold_Point: 50,000", skip); // the shown gold counts up in twentieths
            Assert.True((bool)run.Get("DataManager.Tutorial.bTutorialDone"));
            Assert.True((bool)run.Get("GUIManager.instance.m_cMainGUI_Ctrl.m_objHuntNoty_Effect.active")); // the reward points at hunt and boss
            Assert.True((bool)run.Get("GUIManager.instance.m_cMainGUI_Ctrl.m_objBossNoty_Effect.active"));

            // Two seconds pass the first page's one-second delay and let the gold finish counting
            // up to the paid total.
            string forge = run.Do("wait 2");
            Assert.Contains("TutorialWnd_Ctrl/m_arrHelpWnds[0]/m_arrLbClose[0]: Done", forge);
            Assert.Contains("MainGUI_Ctrl/m_LbGold_Point: 1,000,000", forge);
            Assert.Equal(1000000, run.Get("DataManager.Point_Data.nGold_Point"));
            Assert.Equal(500, run.Get("DataManager.Point_Data.nAbrasive_Point"));

            Assert.DoesNotContain("m_arrHelpWnds", run.Do("click TutorialWnd_Ctrl.Evt_Btn_Close")); // page 1 belongs to the gems
            // Pages 1 and 2 follow each other on the gem screen, and page 3 waits for the first
            // hunt stage. Four pages leave nWnd_IDX at 4 and the gold unchanged, so the reward is
            // paid once.
            Assert.Contains("m_arrHelpWnds[1]", run.Do("click GUIManager.Evt_Btn_Upgrade"));
            Assert.Contains("m_arrHelpWnds[2]", run.Do("click TutorialWnd_Ctrl.Evt_Btn_Close"));
            Assert.DoesNotContain("m_arrHelpWnds", run.Do("click TutorialWnd_Ctrl.Evt_Btn_Close"));
            run.Do("click MainGUI_Ctrl.Evt_Btn_Hunt");
            Assert.False((bool)run.Get("GUIManager.instance.m_cMainGUI_Ctrl.m_objHuntNoty_Effect.active"));
            Assert.Contains("m_arrHelpWnds[3]", run.Do("click StageSelcte_Wnd.Evt_Btn_Hunt_Stage StageBtn_Object#0"));
            Assert.DoesNotContain("m_arrHelpWnds", run.Do("click TutorialWnd_Ctrl.Evt_Btn_Close"));
            Assert.Equal(4, run.Get("AddOnDataManager.TUTORIAL_WND.nWnd_IDX"));
            Assert.Equal(1000000, run.Get("DataManager.Point_Data.nGold_Point"));
        }
    }

    [Fact]
    public void Sword_view_returns_to_the_previous_state_and_the_level_up_popup_closes_itself_and_saves()
    {
        using (GameRun run = new GameRun().ToForge())
        {
            run.Do("click GUIManager.Evt_Btn_Upgrade");
            string view = run.Do("click GUIManager.Evt_Btn_SwordView");
            Assert.Contains("SwordViewGUI_Ctrl/m_LbSword_Level: Level: 1", view);
            Assert.Contains("music: Music/SWORD_VIEW", view);
            Assert.Contains("music: Music/JEWEL_UPGRADE", run.Do("click SwordViewGUI_Ctrl.Evt_Btn_Main"));
            Assert.Equal("GEM_UPGRADE", run.Get("DataManager.m_nGameState").ToString());
            // This time the sword view is entered from the forge, and Main returns to
            // SWORD_UPGRADE, so the view goes back to whichever state opened it.
            run.Do("click GUIManager.Evt_Btn_Upgrade");
            run.Do("click GUIManager.Evt_Btn_SwordView");
            Assert.DoesNotContain("SwordViewGUI_Ctrl/", run.Do("click SwordViewGUI_Ctrl.Evt_Btn_Main"));
            Assert.Equal("SWORD_UPGRADE", run.Get("DataManager.m_nGameState").ToString());

            LevelUp(run);
            // Level 2 is sword index 1. While the popup is up, its View button stays disabled and
            // the save does not yet hold the new index.
            string popup = run.Do("screen");
            Assert.Contains("ObjectViewGUI_Ctrl/m_lbLevel: Lv.2", popup);
            Assert.Contains("ObjectViewGUI_Ctrl/m_btnView [disabled]", popup);
            Assert.DoesNotContain("\"nSword_IDX\":1", Saved(run));
            // The button enables by 1.1 s. The popup is still open at 10.1 s and gone by 11.2 s,
            // and its closing writes the save.
            Assert.Contains("ObjectViewGUI_Ctrl/m_btnView [enabled]", run.Do("wait 1.1"));
            Assert.Contains("ObjectViewGUI_Ctrl/", run.Do("wait 9"));
            Assert.DoesNotContain("ObjectViewGUI_Ctrl/", run.Do("wait 1.1"));
            Assert.Contains("\"nSword_IDX\":1", Saved(run));
        }
    }

    [Fact]
    public void Save_points_keep_gold_levels_gems_and_flags_across_restarts()
    {
        string path, before;
        // Save point: the level-up popup closing (the game is then killed without quitting).
        using (GameRun run = new GameRun().ToForge())
        {
            path = run.DataPath;
            run.Do("click TutorialWnd_Ctrl.Evt_Btn_Close");
            LevelUp(run);
            // The wait outlasts the View button's disabled second, so the click can close the
            // popup, the save point. Leaving the using block then ends the run without a quit.
            run.Do("wait 1");
            run.Do("click ObjectViewGUI_Ctrl.Evt_Btn_View");
            before = Snapshot(run);
        }
        // Save point: the back key's quit window, after a gem is made and set in its hole.
        using (GameRun run = new GameRun(path))
        {
            Assert.Equal(before, Snapshot(run));
            run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            run.Do("click GUIManager.Evt_Btn_Upgrade");
            run.Do("click GemGUI_Ctrl.Evt_Btn_Make_Gem");
            run.Do("wait 2");
            string kind = run.Get("DataManager.m_lstGemObject[0].nGEM_KIND").ToString();
            // The gem's kind picks its hole: DAMAGE goes to hole 0, CRITICAL_DMG to 1 and any
            // other kind to 2. For example, a CRITICAL_DMG gem is dragged to GemHole_Object#1.
            run.Do("drag Gem_Object#0 GemHole_Object#" + (kind == "DAMAGE" ? 0 : kind == "CRITICAL_DMG" ? 1 : 2));
            Assert.True((bool)run.Get("DataManager.m_lstGemObject[0].bEQUIPED"));
            run.Do("click GemGUI_Ctrl.Evt_Btn_Close_Bonus_Wnd");
            run.Do("click GUIManager.Evt_Btn_Upgrade");
            // The snapshot is taken after the quit window has saved, so it matches what the next
            // run loads.
            Assert.Contains("m_objQuit_Wnd", run.Do("key escape"));
            before = Snapshot(run);
        }
        // Save point: quitting.
        using (GameRun run = new GameRun(path))
        {
            Assert.Equal(before, Snapshot(run));
            Assert.True((bool)run.Get("DataManager.m_lstGemObject[0].bEQUIPED"));
            run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            LevelUp(run);
            before = Snapshot(run);
            // Quitting saves. The first and third runs each gained one level, so the next run's
            // forge shows LV: 3.
            run.Do("quit");
        }
        using (GameRun run = new GameRun(path))
        {
            Assert.Equal(before, Snapshot(run));
            Assert.Contains("SwordGUI_Ctrl/m_LbSword_Level_2: LV: 3", run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart"));
        }
    }

    [Fact]
    public void Back_key_closes_the_object_view_then_a_page_then_acts_per_state_and_the_quit_window_saves()
    {
        using (GameRun run = new GameRun().ToForge())
        {
            run.Do("click TutorialWnd_Ctrl.Evt_Btn_Close");
            LevelUp(run);
            run.Do("click MainGUI_Ctrl.Evt_Btn_Quest");
            // The first back key closes only the level-up popup and leaves the quest page open;
            // the second closes the page.
            Assert.DoesNotContain("ObjectViewGUI_Ctrl/", run.Do("key escape"));
            Assert.Equal("QUEST", run.Get("DataManager.m_nPageGUI").ToString());
            Assert.DoesNotContain("Quest_Ctrl/", run.Do("key escape"));
            Assert.Equal("NONE", run.Get("DataManager.m_nPageGUI").ToString());

            // With no popup or page left, the back key opens the quit window, which saves index 1;
            // a fourth press closes it again.
            Assert.Contains("MainGUI_Ctrl/m_objQuit_Wnd/m_LbQuitGame", run.Do("key escape"));
            Assert.Contains("\"nSword_IDX\":1", Saved(run));
            Assert.DoesNotContain("m_objQuit_Wnd", run.Do("key escape"));

            run.Do("click GUIManager.Evt_Btn_SwordView");
            // In the sword view the back key goes to the forge. In a hunt stage it opens the
            // stage-close window rather than the quit window.
            run.Do("key escape");
            Assert.Equal("SWORD_UPGRADE", run.Get("DataManager.m_nGameState").ToString());
            run.Do("click MainGUI_Ctrl.Evt_Btn_Hunt");
            run.Do("click StageSelcte_Wnd.Evt_Btn_Hunt_Stage StageBtn_Object#0");
            Assert.Contains("HuntGUI_Ctrl/m_objWnd_StageClose/", run.Do("key escape"));
            run.Do("click HuntGUI_Ctrl.Evt_Btn_StageClose_OK");
            Assert.Equal("SWORD_UPGRADE", run.Get("DataManager.m_nGameState").ToString());

            run.Do("key escape");
            run.Do("click MainGUI_Ctrl.Evt_Btn_Quit_OK");
            Assert.True(run.Ended);
        }
        // On the title the back key saves and quits.
        using (GameRun run = new GameRun())
        {
            // On the title the first back key ends the run and saves with the story not yet done.
            run.Do("key escape");
            Assert.True(run.Ended);
            Assert.Contains("\"bStoryDone\":false", Saved(run));
        }
    }
}
