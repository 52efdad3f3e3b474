// The boss 2 duel, PvP and the story cut-scenes, all moved by the animation events of their clips.
using System;
using Xunit;

public class DuelAndStoryTests
{
    // A first game (start, skip the story, quit: the game saves) whose save is then raised to what a longer game
    // would have: sword level 15 (index 14), boss 1 cleared, the three PvP trinkets at their top level 10, PvP
    // cooldown pvpCool s.
    // Forging to level 15 takes several hundred taps, so the duel tests start from this save.
    static string SaveAtLevel15(int pvpCool)
    {
        return GameRun.SaveWith(save =>
        {
            save["Sword_Data"]["nSword_IDX"] = 14;
            save["Cool_Time"]["nPVP"] = pvpCool;
            save["UnLock"]["BossIDX"] = 1;
            foreach (string item in new[] { "nNecklace_LV", "nEarring_LV", "nRing_LV" }) save["Equipment_Data"][item] = 10;
        }, wait: false);
    }

    static int Int(GameRun run, string path) { return Convert.ToInt32(run.Get(path)); }

    // Steps in, swings (attack, heavy attack in turn) until the rival's HP is gone; every fall of the rival's HP
    // is one of the player's PvP damages, and the HP bar shows the HP left.
    static void FightToWin(GameRun run)
    {
        int[] damages = { 0, Int(run, "PVPDataManager.m_nPlayerDamage"), Int(run, "PVPDataManager.m_nPlayerHeavyDamage"), Int(run, "PVPDataManager.m_nPlayerDefenceDamage") };
        int max = Int(run, "PVPDataManager.m_nEnemyHP_MAX");
        int hp = max;
        for (int i = 0; i < 80 && hp > 0; i++)
        {
            run.Do("click PVPGUI_Ctrl.Evt_Btn_Forward");
            run.Do("wait 0.2");
            run.Do("click PVPGUI_Ctrl.Evt_Btn_ForwardRelease");
            run.Do(i % 2 == 0 ? "click PVPGUI_Ctrl.Evt_Btn_Critical" : "click PVPGUI_Ctrl.Evt_Btn_Attack");
            string screen = run.Do("wait 0.6");
            int now = Int(run, "PVPDataManager.m_nEnemyHP");
            Assert.True(now == 0 || Array.IndexOf(damages, hp - now) >= 0, "enemy HP " + hp + " -> " + now);
            Assert.Contains("m_sdEnemyHP = " + ((float)now / max).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), screen);
            hp = now;
        }
        Assert.Equal(0, hp);
        Assert.True(Int(run, "PVPDataManager.m_nPlayerHP") > 0);
    }

    [Fact]
    public void PvP_gates_matching_countdown_fight_reward_and_cooldown()
    {
        using (GameRun low = new GameRun())
        {
            low.ToForge(wait: false);
            Assert.Contains("m_objPVPWarn_Wnd/m_LbPVPWarn: Duels open at sword level 15.", low.Do("click MainGUI_Ctrl.Evt_Btn_PvP"));
        }
        using (GameRun run = new GameRun(SaveAtLevel15(2)))
        {
            run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            Assert.Matches(@"m_objPVPWarn_Wnd/m_LbPVPWarn: .*00:0[12]", run.Do("click MainGUI_Ctrl.Evt_Btn_PvP"));
            run.Do("click MainGUI_Ctrl.Evt_Btn_PVPWarn_Done");
            run.Do("wait 2.5");
            Assert.Contains("m_LbMatching: ", run.Do("click MainGUI_Ctrl.Evt_Btn_PvP"));
            Assert.Equal("PVP", run.Get("DataManager.m_nGameState").ToString());

            // After three seconds the match makes an AI rival of level 15 to 20; the countdown runs to FIGHT!.
            string matched = run.Do("wait 3.1");
            int level = Int(run, "PVPDataManager.m_nEnemy_Lv");
            Assert.InRange(level, 15, 20);
            Assert.Contains("lb_Enermy_Inform: Name: Rival Swordsman\\nSword Level: " + level, matched);
            Assert.Contains("m_lbCountDown: 3", matched);
            Assert.Contains("m_btnAttack [disabled]", matched);
            Assert.Contains("m_lbCountDown: FIGHT!", run.Do("wait 3"));
            Assert.Contains("m_btnAttack [enabled]", run.Do("wait 1"));

            run.Do("click PVPGUI_Ctrl.Evt_Btn_Backward");
            run.Do("wait 0.2");
            run.Do("click PVPGUI_Ctrl.Evt_Btn_BackRelease");
            Assert.True(Convert.ToSingle(run.Get("PVPGUI_Ctrl.instance.m_cPVP_Ctrl.m_cPlayer_Object.transform.localPosition.x")) < -2.3f);
            run.Do("click PVPGUI_Ctrl.Evt_Btn_Deffence");
            Assert.True((bool)run.Get("PVPGUI_Ctrl.instance.DEFFENCE_PUSH"));
            run.Do("click PVPGUI_Ctrl.Evt_Btn_DefenceRelease");

            int gold = Int(run, "DataManager.Point_Data.nGold_Point");
            int abrasive = Int(run, "DataManager.Point_Data.nAbrasive_Point");
            FightToWin(run);
            Assert.Matches(@"m_objWnd_StageClear/m_LbGoldCnt: .*: " + level * 1000 + "\n", run.Do("wait 2.1"));
            Assert.True((bool)run.Get("PVPGUI_Ctrl.instance.m_texWin.gameObject.activeInHierarchy"));
            // The 100 s time limit runs out behind the result window: the win stays paid once, its cooldown set once.
            run.Do("wait 110");
            Assert.Equal(gold + level * 1000, Int(run, "DataManager.Point_Data.nGold_Point"));
            Assert.Equal(abrasive + level * 2, Int(run, "DataManager.Point_Data.nAbrasive_Point"));
            Assert.Equal(1, Int(run, "DataManager.PVP_Data.nWinCount"));
            Assert.InRange(Int(run, "DataManager.Cool_Time.nPVP"), 189, 190);

            run.Do("click PVPGUI_Ctrl.Evt_Btn_StageClose_OK");
            Assert.Equal("SWORD_UPGRADE", run.Get("DataManager.m_nGameState").ToString());
            Assert.Matches(@"m_LbPVPWarn: .*03:[01]\d", run.Do("click MainGUI_Ctrl.Evt_Btn_PvP"));
        }
    }

    [Fact]
    public void Boss2_duel_win_pays_and_unlocks_boss_3()
    {
        using (GameRun run = new GameRun(SaveAtLevel15(0)))
        {
            run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            run.Do("click MainGUI_Ctrl.Evt_Btn_Boss");
            string rule = run.Do("tap Boss_ScrollItem#1");
            Assert.Equal("BOSS_2", run.Get("DataManager.m_nGameState").ToString());
            Assert.Contains("m_objMsg_Rule/m_LbMsgHelp: ", rule);
            Assert.Equal(30, Int(run, "PVPDataManager.m_nEnemy_Lv"));
            Assert.Contains("m_btnAttack [enabled]", run.Do("click PVPGUI_Ctrl.Evt_Btn_Rule_OK"));

            int gold = Int(run, "DataManager.Point_Data.nGold_Point");
            FightToWin(run);
            Assert.Matches(@"m_objWnd_StageClear/m_LbGoldCnt: .*: 100000\n", run.Do("wait 2.1"));
            Assert.True((bool)run.Get("PVPGUI_Ctrl.instance.m_texWin.gameObject.activeInHierarchy"));
            Assert.Equal(gold + 100000, Int(run, "DataManager.Point_Data.nGold_Point"));
            Assert.Equal(2, Int(run, "DataManager.UnLock.BossIDX"));

            run.Do("click PVPGUI_Ctrl.Evt_Btn_StageClose_OK");
            Assert.Equal("SWORD_UPGRADE", run.Get("DataManager.m_nGameState").ToString());
            Assert.InRange(Int(run, "DataManager.Cool_Time.nBoss_2"), 899, 900);
            run.Do("click MainGUI_Ctrl.Evt_Btn_Boss");
            run.Do("tap Boss_ScrollItem#2");
            Assert.Equal("BOSS_3", run.Get("DataManager.m_nGameState").ToString());

            // The boss-2 duel hid the matching window; a duel after it (boss 3 left) shows it again.
            run.Do("click BossGUI_Ctrl.Evt_Btn_Rule_OK");
            run.Do("click BossGUI_Ctrl.Evt_Btn_Close");
            run.Do("click BossGUI_Ctrl.Evt_Btn_StageClose_OK");
            Assert.Matches(@"(?s)lb_Player_Inform: .*m_LbMatching: ", run.Do("click MainGUI_Ctrl.Evt_Btn_PvP"));
        }
    }

    [Fact]
    public void Story_cut_scenes_open_each_other_and_next_on_the_last_ends_the_story()
    {
        using (GameRun run = new GameRun())
        {
            run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            // Cut 1 plays its hammer; Next opens cut 2 at once.
            Assert.Contains("sounds: Sound/BUTTON", run.Do("click StoryGUI_Ctrl.Evt_Btn_Next"));
            string cuts = run.Do("wait 0.6");
            Assert.Contains("Sound/HAMMER_SUCCESS", cuts);
            Assert.Contains("Sound/FIRE_BALL", cuts);
            // Each cut's clip ends by opening the next: cut 2's end opens cut 3, whose end opens cut 4.
            Assert.Contains("Sound/OOPS", run.Do("wait 2"));
            Assert.Contains("music: Music/STORY", run.Do("wait 2"));
            Assert.False((bool)run.Get("DataManager.Tutorial.bStoryDone"));

            // The last cut is on screen, so one Next ends the story and the forge follows.
            string forge = run.Do("click StoryGUI_Ctrl.Evt_Btn_Next");
            Assert.True((bool)run.Get("DataManager.Tutorial.bStoryDone"));
            Assert.Contains("music: Music/SWORD_UPGRADE", forge);
            Assert.Contains("? StoryGUI_Ctrl#0 is not active", run.Do("click StoryGUI_Ctrl.Evt_Btn_Skip"));
        }
    }
}
