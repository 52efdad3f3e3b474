// Jobs 4 (hunt) and 5 (bosses 1, 3, 4, 5), through the host's commands.
// Shortest path: title GameStart, story Skip, wait for the first reward; then MainGUI_Ctrl.Evt_Btn_Hunt and
// StageSelcte_Wnd.Evt_Btn_Hunt_Stage StageBtn_Object#0, or MainGUI_Ctrl.Evt_Btn_Boss, tap Boss_ScrollItem#n
// and BossGUI_Ctrl.Evt_Btn_Rule_OK.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json.Nodes;
using Xunit;

public class HuntBossTests
{
    const string Hunt = "GUIManager.instance.m_cGameManager.m_cHunt_Ctrl.";
    const string Game = "GUIManager.instance.m_cGameManager.";

    // A fresh game: the story, then the forge where the tutorial's first reward is paid.
    static void ToForge(GameRun run)
    {
        run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
        run.Do("click StoryGUI_Ctrl.Evt_Btn_Skip");
        run.Do("wait 2");
    }

    // A data folder holding a save (SaveManager's JSON): a first game reaches the forge and quits, which
    // saves; the test then edits the file, as a player far into the game would have it, before its run.
    static string SaveWith(Action<JsonNode> edit)
    {
        string dir;
        using (GameRun first = new GameRun())
        {
            ToForge(first);
            first.Do("quit");
            dir = first.DataPath;
        }
        string file = Path.Combine(dir, "SWORD_SAVE_DATA.dat");
        JsonNode save = JsonNode.Parse(File.ReadAllText(file));
        edit(save);
        File.WriteAllText(file, save.ToJsonString());
        return dir;
    }

    // A strong sword: level 60 (8014 damage, 39 stamina) with 20 stamina levels, bosses unlocked up to bossIDX.
    static string StrongSave(int bossIDX)
    {
        return SaveWith(s =>
        {
            s["Sword_Data"]["nSword_IDX"] = 59;
            s["Sword_Data"]["nStamina_Level"] = 20;
            s["UnLock"]["BossIDX"] = bossIDX;
        });
    }

    static object Member(object o, string name)
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        FieldInfo f = o.GetType().GetField(name, All);
        return f != null ? f.GetValue(o) : o.GetType().GetProperty(name, All).GetValue(o);
    }

    static string Drag(float x1, float y1, float x2, float y2, float camX, float camY)
    {
        Func<float, float, string> px = (w, c) => ((w - c) * 100f).ToString("0", CultureInfo.InvariantCulture);
        return "drag " + px(x1 - camX, -360f / 100f) + " " + px(y1 - camY, -640f / 100f) + " " + px(x2 - camX, -360f / 100f) + " " + px(y2 - camY, -640f / 100f);
    }

    // Cuts thrown objects, never the traps, until the result window opens: each swipe goes across the
    // lowest object where it will be a few frames on (read from its place and speed), clear of every trap.
    static void CutThrows(GameRun run, string group)
    {
        float camX = (float)run.Get("UnityEngine.Camera.main.transform.position.x");
        float camY = (float)run.Get("UnityEngine.Camera.main.transform.position.y");
        for (int step = 0; step < 2000 && !(bool)run.Get("GUIManager.instance.m_cBossGUI_Ctrl.m_objWnd_StageClear.active"); step++)
        {
            var throws = new System.Collections.Generic.List<float[]>();
            var traps = new System.Collections.Generic.List<float[]>();
            foreach (object t in (IList)run.Get(group + ".transform.m_Children"))
            {
                object go = Member(t, "gameObject"), p = Member(t, "position"), v = null;
                foreach (object c in (IList)Member(go, "m_Components")) if (c.GetType().Name == "Rigidbody2D") v = Member(c, "m_Velocity");
                float[] o = { (float)Member(p, "x"), (float)Member(p, "y"), (float)Member(v, "x"), (float)Member(v, "y") };
                if (((string)Member(go, "name")).Contains("Trap")) traps.Add(o);
                else if (o[1] > -5.8f) throws.Add(o);
            }
            throws.Sort((a, b) => a[1].CompareTo(b[1]));
            Func<float[], float, float[]> at = (o, T) => new[] { o[0] + o[2] * T, o[1] + o[3] * T - 4.9f * T * T };
            string swipe = null;
            foreach (float[] o in throws)
            {
                float[] c = at(o, 0.1f);
                bool safe = true;
                foreach (float[] trap in traps)
                    for (float T = 0f; T < 0.4f; T += 0.05f)
                    {
                        float[] q = at(trap, T);
                        float dx = Math.Max(Math.Max(c[0] - 0.4f - q[0], q[0] - c[0] - 0.6f), 0f), dy = q[1] - c[1];
                        if (dx * dx + dy * dy < 1.0f) safe = false;
                    }
                if (safe) { swipe = Drag(c[0] - 0.4f, c[1], c[0] + 0.6f, c[1], camX, camY); break; }
            }
            run.Do(swipe ?? "frames 1");
        }
    }

    [Fact]
    public void Hunt_swipes_kill_for_gold_advance_the_stage_and_end_in_the_stage_over_window()
    {
        using (GameRun run = new GameRun())
        {
            ToForge(run);
            run.Do("click MainGUI_Ctrl.Evt_Btn_Hunt");
            string screen = run.Do("click StageSelcte_Wnd.Evt_Btn_Hunt_Stage StageBtn_Object#0");
            Assert.Contains("HuntGUI_Ctrl/m_LbStage: Stage 1", screen);
            Assert.Contains("music: Music/HUNT", screen);
            Assert.Equal(3, run.Get(Hunt + "m_lstEnemyObjects.Count"));
            int gold = (int)run.Get("DataManager.Point_Data.nGold_Point");

            // A swipe from a monster costs one stamina; two hits kill a 20 HP monster for its gold.
            run.Do("drag Enemy_Object#0 HuntGUI_Ctrl");
            Assert.Equal(9f, run.Get("DataManager.m_fSword_Stamina_Hunt"));
            run.Do("drag Enemy_Object#0 HuntGUI_Ctrl");
            Assert.Equal(2, run.Get(Hunt + "m_lstEnemyObjects.Count"));
            Assert.True((int)run.Get("DataManager.Point_Data.nGold_Point") > gold);

            // Strike all kills the rest; the next stage comes with full stamina.
            run.Do("click HuntGUI_Ctrl.Evt_Btn_Attack_All");
            screen = run.Do("wait 3");
            Assert.Equal(1, run.Get("DataManager.m_nHunt_StageNum"));
            Assert.Contains("HuntGUI_Ctrl/m_LbStage: Stage 2", screen);
            Assert.Contains("HuntGUI_Ctrl/m_BtnAttackAll [disabled]", screen);
            Assert.Equal(10f, run.Get("DataManager.m_fSword_Stamina_Hunt"));

            // Ten swipes through empty air use the stamina up: the stage over window, which closes by itself.
            for (int i = 0; i < 10; i++) screen = run.Do("drag 100 1100 180 1100");
            Assert.Contains("m_objWnd_StageOver/m_LbLastStageNum: Stage Reached: 2", screen);
            Assert.Contains("m_objWnd_StageOver/m_LbHuntCnt: Monsters Defeated: 3", screen);
            run.Do("wait 5.1");
            Assert.Equal("SWORD_UPGRADE", run.Get("DataManager.m_nGameState").ToString());
            Assert.Contains("\"StageIDX\":1", File.ReadAllText(Path.Combine(run.DataPath, "SWORD_SAVE_DATA.dat")));
        }
    }

    [Fact]
    public void Boss_1_cut_every_throw_to_clear_it_pays_unlocks_boss_2_and_cools_down()
    {
        using (GameRun run = new GameRun(StrongSave(0)))
        {
            run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            run.Do("click MainGUI_Ctrl.Evt_Btn_Boss");
            run.Do("tap Boss_ScrollItem#0");
            Assert.Equal("BOSS_1", run.Get("DataManager.m_nGameState").ToString());
            Assert.Contains("BossGUI_Ctrl/m_LbBossHP: 30 / 30", run.Do("screen"));
            int gold = (int)run.Get("DataManager.Point_Data.nGold_Point");

            Assert.Contains("music: Music/BOSS", run.Do("click BossGUI_Ctrl.Evt_Btn_Rule_OK"));
            CutThrows(run, Game + "m_cBoss_Ctrl_1.m_objThrowGroup");
            string screen = run.Do("screen");
            Assert.Contains("m_objWnd_StageClear/m_LbGoldCnt: Gold Earned: 50000", screen);
            Assert.True((bool)run.Get("GUIManager.instance.m_cBossGUI_Ctrl.m_objtex_Win.active"));
            Assert.Equal(0, run.Get("DataManager.m_nBossHP"));
            Assert.Equal(gold + 50000, run.Get("DataManager.Point_Data.nGold_Point"));
            Assert.Equal(1, run.Get("DataManager.UnLock.BossIDX"));

            run.Do("click BossGUI_Ctrl.Evt_Btn_StageClose_OK");
            Assert.Equal("SWORD_UPGRADE", run.Get("DataManager.m_nGameState").ToString());
            Assert.Equal(600, run.Get("DataManager.Cool_Time.nBoss_1"));
            screen = run.Do("click MainGUI_Ctrl.Evt_Btn_Boss");
            Assert.Contains("m_Boss_ScrollItem(Clone)#0/m_lbCoolTime", screen);
            run.Do("tap Boss_ScrollItem#0");
            Assert.Equal("SWORD_UPGRADE", run.Get("DataManager.m_nGameState").ToString());
        }
    }

    // Bosses 3 to 5 are locked until the one before is cleared: the save says boss 2 (the duel) is won.
    [Fact]
    public void Bosses_3_4_5_unlock_in_turn_from_a_save_past_boss_2()
    {
        using (GameRun run = new GameRun(StrongSave(2)))
        {
            run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            run.Do("click MainGUI_Ctrl.Evt_Btn_Boss");
            run.Do("tap Boss_ScrollItem#3");
            Assert.Equal("SWORD_UPGRADE", run.Get("DataManager.m_nGameState").ToString());

            // Boss 3: cut the throws, leave the eggs.
            run.Do("tap Boss_ScrollItem#2");
            Assert.Equal("BOSS_3", run.Get("DataManager.m_nGameState").ToString());
            run.Do("click BossGUI_Ctrl.Evt_Btn_Rule_OK");
            CutThrows(run, Game + "m_cBoss_Ctrl_3.m_objThrowGroup");
            Assert.True((bool)run.Get("GUIManager.instance.m_cBossGUI_Ctrl.m_objtex_Win.active"));
            Assert.Equal(3, run.Get("DataManager.UnLock.BossIDX"));
            run.Do("click BossGUI_Ctrl.Evt_Btn_StageClose_OK");
            Assert.Equal(1200, run.Get("DataManager.Cool_Time.nBoss_3"));

            // Boss 4 and boss 5: a swipe across the body.
            foreach (int boss in new[] { 4, 5 })
            {
                run.Do("click MainGUI_Ctrl.Evt_Btn_Boss");
                run.Do("tap Boss_ScrollItem#" + (boss - 1));
                Assert.Equal("BOSS_" + boss, run.Get("DataManager.m_nGameState").ToString());
                run.Do("click BossGUI_Ctrl.Evt_Btn_Rule_OK");
                string body = Game + "m_cBoss_Ctrl_" + boss + ".m_cBossBody.transform.position.";
                float x = (float)run.Get(body + "x"), y = (float)run.Get(body + "y");
                float camX = (float)run.Get("UnityEngine.Camera.main.transform.position.x");
                float camY = (float)run.Get("UnityEngine.Camera.main.transform.position.y");
                run.Do(Drag(x - 0.5f, y, x + 0.5f, y, camX, camY));
                Assert.Equal(0, run.Get("DataManager.m_nBossHP"));
                run.Do("wait 1.1");
                Assert.True((bool)run.Get("GUIManager.instance.m_cBossGUI_Ctrl.m_objtex_Win.active"));
                run.Do("click BossGUI_Ctrl.Evt_Btn_StageClose_OK");
            }
            Assert.Equal(4, run.Get("DataManager.UnLock.BossIDX"));
            Assert.Equal(3600, run.Get("DataManager.Cool_Time.nBoss_5"));
        }
    }
}
