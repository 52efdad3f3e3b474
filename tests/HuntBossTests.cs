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
                else throws.Add(o);
            }
            // The one that falls below the cutting height first; low down new traps fly up through the swipe.
            Func<float[], float> due = o => (o[3] + (float)Math.Sqrt(Math.Max(o[3] * o[3] + 19.6f * (o[1] + 2.5f), 0f))) / 9.8f;
            throws.Sort((a, b) => due(a).CompareTo(due(b)));
            Func<float[], float, float[]> at = (o, T) => new[] { o[0] + o[2] * T, o[1] + o[3] * T - 4.9f * T * T };
            string swipe = null;
            foreach (float[] o in throws)
            {
                float[] c = at(o, 0.1f);
                if (c[1] < -2.2f) continue;
                // Across or along its flight, through it or by one side, away from the traps.
                foreach (float[] d in new[] { new[] { -0.4f, 0f, 0.6f, 0f }, new[] { 0f, -0.4f, 0f, 0.6f },
                    new[] { -0.4f, 0.3f, 0.6f, 0.3f }, new[] { -0.4f, -0.3f, 0.6f, -0.3f }, new[] { 0.3f, -0.4f, 0.3f, 0.6f }, new[] { -0.3f, -0.4f, -0.3f, 0.6f } })
                {
                    float ax = c[0] + d[0], ay = c[1] + d[1], bx = c[0] + d[2], by = c[1] + d[3];
                    bool safe = true;
                    foreach (float[] trap in traps)
                        for (float T = 0f; T < 0.4f; T += 0.05f)
                        {
                            float[] q = at(trap, T);
                            float k = Math.Clamp(((q[0] - ax) * (bx - ax) + (q[1] - ay) * (by - ay)) / 1f, 0f, 1f);
                            float dx = ax + (bx - ax) * k - q[0], dy = ay + (by - ay) * k - q[1];
                            if (dx * dx + dy * dy < 0.45f) safe = false;
                        }
                    if (safe) { swipe = Drag(ax, ay, bx, by, camX, camY); break; }
                }
                if (swipe != null) break;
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
            Assert.InRange((int)run.Get("DataManager.Cool_Time.nBoss_1"), 600 - 1, 600);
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

            // Boss 3: cut the throws, leave the eggs. A throw flying with an egg cannot be cut alone and falls:
            // that fight is lost, with no cooldown, and the player goes again.
            for (int fight = 0; fight < 5 && (int)run.Get("DataManager.UnLock.BossIDX") < 3; fight++)
            {
                if (fight > 0)
                {
                    Assert.False((bool)run.Get("GUIManager.instance.m_cBossGUI_Ctrl.m_objtex_Win.active"));
                    run.Do("click BossGUI_Ctrl.Evt_Btn_StageClose_OK");
                    Assert.Equal(0, run.Get("DataManager.Cool_Time.nBoss_3"));
                    run.Do("click MainGUI_Ctrl.Evt_Btn_Boss");
                }
                run.Do("tap Boss_ScrollItem#2");
                Assert.Equal("BOSS_3", run.Get("DataManager.m_nGameState").ToString());
                run.Do("click BossGUI_Ctrl.Evt_Btn_Rule_OK");
                CutThrows(run, Game + "m_cBoss_Ctrl_3.m_objThrowGroup");
            }
            Assert.True((bool)run.Get("GUIManager.instance.m_cBossGUI_Ctrl.m_objtex_Win.active"));
            Assert.Equal(3, run.Get("DataManager.UnLock.BossIDX"));
            run.Do("click BossGUI_Ctrl.Evt_Btn_StageClose_OK");
            Assert.InRange((int)run.Get("DataManager.Cool_Time.nBoss_3"), 1200 - 1, 1200);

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
            Assert.InRange((int)run.Get("DataManager.Cool_Time.nBoss_5"), 3600 - 1, 3600);
        }
    }
}
