// The hunt and bosses 1, 3, 4 and 5, through the host's commands.
// Shortest path: title GameStart, story Skip, wait for the first reward; then MainGUI_Ctrl.Evt_Btn_Hunt and
// StageSelcte_Wnd.Evt_Btn_Hunt_Stage StageBtn_Object#0, or MainGUI_Ctrl.Evt_Btn_Boss, tap Boss_ScrollItem#n
// and BossGUI_Ctrl.Evt_Btn_Rule_OK.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class HuntBossTests
{
    const string Hunt = "GUIManager.instance.m_cGameManager.m_cHunt_Ctrl.";
    const string Game = "GUIManager.instance.m_cGameManager.";

    // A strong sword: level 60 (8014 damage, 39 stamina) with 20 stamina levels, bosses unlocked up to bossIDX.
    static string StrongSave(int bossIDX)
    {
        return GameRun.SaveWith(s =>
        {
            s["Sword_Data"]["nSword_IDX"] = 59;
            s["Sword_Data"]["nStamina_Level"] = 20;
            s["UnLock"]["BossIDX"] = bossIDX;
        });
    }

    static string Drag(float x1, float y1, float x2, float y2, float camX, float camY)
    {
        Func<float, float, string> px = (w, c) => ((w - c) * 100f).ToString("0", CultureInfo.InvariantCulture);
        return "drag " + px(x1 - camX, -360f / 100f) + " " + px(y1 - camY, -640f / 100f) + " " + px(x2 - camX, -360f / 100f) + " " + px(y2 - camY, -640f / 100f);
    }

    // The throws on screen, read off its sprite lines: place in screen px / 100, and whether it is an egg.
    static System.Collections.Generic.List<(float x, float y, bool egg)> Thrown(string screen)
    {
        return Regex.Matches(screen, @"^sprite \S*/m_objThrowGroup/\S+?(: \S+)? @ (\d+),(\d+)$", RegexOptions.Multiline)
            .Select(m => (int.Parse(m.Groups[2].Value) / 100f, int.Parse(m.Groups[3].Value) / 100f, m.Groups[1].Value.EndsWith("/Egg"))).ToList();
    }

    // Cuts the throws, never the eggs, until the result window opens, as a player reading the screen: two screens a frame
    // apart give each one's place and speed (matched to the nearest of its kind); each swipe goes across the lowest throw
    // where it will be a few frames on, clear of every egg. Returns how many egg sightings there were.
    static int CutThrows(GameRun run)
    {
        int eggs = 0;
        for (int step = 0; step < 1500 && !(bool)run.Get("GUIManager.instance.m_cBossGUI_Ctrl.m_objWnd_StageClear.active"); step++)
        {
            var before = Thrown(run.Do("frames 1"));
            var throws = new System.Collections.Generic.List<float[]>();
            var traps = new System.Collections.Generic.List<float[]>();
            bool unknownEgg = false;
            foreach (var o in Thrown(run.Do("frames 1")))
            {
                var was = before.Where(b => b.egg == o.egg && Math.Abs(b.x - o.x) + Math.Abs(b.y - o.y) < 0.6f).OrderBy(b => Math.Abs(b.x - o.x) + Math.Abs(b.y - o.y)).ToList();
                if (was.Count == 0) { unknownEgg |= o.egg; continue; }
                float[] f = { o.x, o.y, (o.x - was[0].x) * 30f, (o.y - was[0].y) * 30f };
                (o.egg ? traps : throws).Add(f);
            }
            eggs += traps.Count;
            if (unknownEgg) continue;
            // The one that falls below the cutting height first; low down new eggs fly up through the swipe.
            Func<float[], float> due = o => (o[3] + (float)Math.Sqrt(Math.Max(o[3] * o[3] + 19.6f * (o[1] - 3.9f), 0f))) / 9.8f;
            throws.Sort((a, b) => due(a).CompareTo(due(b)));
            Func<float[], float, float[]> at = (o, T) => new[] { o[0] + o[2] * T, o[1] + o[3] * T - 4.9f * T * T };
            string swipe = null;
            foreach (float[] o in throws)
            {
                float[] c = at(o, 0.1f);
                if (c[1] < 4.2f) continue;
                // Across or along its flight, through it or by one side, away from the eggs.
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
                    if (safe) { swipe = string.Format(CultureInfo.InvariantCulture, "drag {0:0} {1:0} {2:0} {3:0}", ax * 100f, ay * 100f, bx * 100f, by * 100f); break; }
                }
                if (swipe != null) break;
            }
            if (swipe != null) run.Do(swipe);
        }
        return eggs;
    }

    // A short swipe on the stage's monster i only: a monster's body is a circle of radius 1 round its middle, 1 above its
    // place, and circles overlap; the swipe goes where it stays farthest inside monster i's circle and out of the others'.
    static string SwipeOnly(GameRun run, int i)
    {
        Func<int, float[]> middle = k => new[] { (float)run.Get(Hunt + "m_lstEnemyObjects[" + k + "].transform.position.x"), (float)run.Get(Hunt + "m_lstEnemyObjects[" + k + "].transform.position.y") + 1f };
        float[] c = middle(i), best = c;
        float far = -1f;
        for (int a = 0; a < 48; a++)
        {
            float r = 0.3f * (a / 16), margin = 1f - r;
            float[] p = { c[0] + r * (float)Math.Cos(a * Math.PI / 8), c[1] + r * (float)Math.Sin(a * Math.PI / 8) };
            for (int k = 0; k < (int)run.Get(Hunt + "m_lstEnemyObjects.Count"); k++)
                if (k != i) { float[] o = middle(k); margin = Math.Min(margin, (float)Math.Sqrt((o[0] - p[0]) * (o[0] - p[0]) + (o[1] - p[1]) * (o[1] - p[1])) - 1.25f); }
            if (margin > far) { far = margin; best = p; }
        }
        return Drag(best[0] - 0.25f, best[1], best[0] + 0.25f, best[1], (float)run.Get("UnityEngine.Camera.main.transform.position.x"), (float)run.Get("UnityEngine.Camera.main.transform.position.y"));
    }

    [Fact]
    public void Hunt_swipes_kill_for_gold_advance_the_stage_and_end_in_the_stage_over_window()
    {
        using (GameRun run = new GameRun().ToForge())
        {
            run.Do("click MainGUI_Ctrl.Evt_Btn_Hunt");
            string screen = run.Do("click StageSelcte_Wnd.Evt_Btn_Hunt_Stage StageBtn_Object#0");
            Assert.Contains("HuntGUI_Ctrl/m_LbStage: Stage 1", screen);
            Assert.Contains("music: Music/HUNT", screen);
            Assert.Equal(3, run.Get(Hunt + "m_lstEnemyObjects.Count"));
            int gold = (int)run.Get("DataManager.Point_Data.nGold_Point");

            // A swipe on a monster costs one stamina; two hits kill the first, a 20 HP monster, for its gold.
            IList enemies = (IList)run.Get(Hunt + "m_lstEnemyObjects");
            object first = enemies[0];
            run.Do(SwipeOnly(run, 0));
            Assert.Equal(9f, run.Get("DataManager.m_fSword_Stamina_Hunt"));
            run.Do(SwipeOnly(run, enemies.IndexOf(first)));
            Assert.DoesNotContain(enemies.Cast<object>(), e => ReferenceEquals(e, first));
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

    // Combo and auto-hunt swings start at a monster's middle (its place + (0, 1)), so each lands on a monster.
    [Fact]
    public void Hunt_combo_button_and_auto_hunt_swing_from_a_monster_and_hit()
    {
        string[] swing = { "Sound/ATTACK" }, hit = { "Sound/MONSTER_DAMAGE", "Sound/MONSTER_CRITICAL_DAMAGE" };
        using (GameRun run = new GameRun().ToForge())
        {
            run.Do("click MainGUI_Ctrl.Evt_Btn_SKillIncrease");
            run.Do("click IncreaseSkill_ScrollItem#14.Evt_Btn_Purchace");    // auto hunt Lv.1: a swing every 10 s
            Assert.Equal(1, run.Get("DataManager.Skill_Data.nAuto_Hunt_LV"));
            run.Do("click MainGUI_Ctrl.Evt_Btn_PageClose");
            run.Do("click MainGUI_Ctrl.Evt_Btn_Hunt");
            run.Do("click StageSelcte_Wnd.Evt_Btn_Hunt_Stage StageBtn_Object#0");
            int swings = run.Sounds(swing), hits = run.Sounds(hit);

            // Held half a second, the combo button swings twice (0.28 s apart), one stamina each.
            run.Do("click HuntGUI_Ctrl.Evt_Btn_ComboAttack_Press");
            run.Do("wait 0.5");
            run.Do("click HuntGUI_Ctrl.Evt_Btn_ComboAttack_Release");
            run.Do("wait 1");
            Assert.Equal(swings + 2, run.Sounds(swing));
            Assert.True(run.Sounds(hit) >= hits + 2);
            Assert.Equal(8f, run.Get("DataManager.m_fSword_Stamina_Hunt"));

            // Ten seconds into the hunt the auto skill swings once from a monster towards another and restarts its timer.
            hits = run.Sounds(hit);
            run.Do("wait 9.5");
            Assert.Equal(swings + 3, run.Sounds(swing));
            Assert.True(run.Sounds(hit) >= hits + 1);
            Assert.InRange((float)run.Get("DataManager.Cool_Time.nAuto_Hunt_Sec"), 8f, 10f);
        }
    }

    // A monster hit and not killed shakes, then makes its move decision each second again, so it goes on wandering.
    [Fact]
    public void Hunt_monsters_hit_and_not_killed_wander_again()
    {
        using (GameRun run = new GameRun(GameRun.SaveWith(s => s["UnLock"]["StageIDX"] = 19)))
        {
            run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            run.Do("click MainGUI_Ctrl.Evt_Btn_Hunt");
            run.Do("click StageSelcte_Wnd.Evt_Btn_Hunt_Stage StageBtn_Object#2");
            IList enemies = (IList)run.Get(Hunt + "m_lstEnemyObjects");
            Assert.Equal(5, enemies.Count);
            Func<object, (float, float)> place = e => ((float)run.Get(Hunt + "m_lstEnemyObjects[" + enemies.IndexOf(e) + "].transform.position.x"),
                (float)run.Get(Hunt + "m_lstEnemyObjects[" + enemies.IndexOf(e) + "].transform.position.y"));
            int checkedMoves = 0;
            for (int round = 0; round < 2; round++)
            {
                // Stage 20's five monsters have 62 or 70 HP against 10 damage: a swipe on each, nine in all.
                for (int i = 0; i < enemies.Count && round * 5 + i < 9; i++) run.Do(SwipeOnly(run, i));
                run.Do("wait 0.5");
                var before = enemies.Cast<object>().ToDictionary(e => e, place);
                run.Do("wait 20");
                foreach (var e in before.Keys.Where(e => enemies.Contains(e)))
                {
                    Assert.NotEqual(before[e], place(e));
                    checkedMoves++;
                }
            }
            Assert.True(checkedMoves >= 7);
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
            CutThrows(run);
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

            // Boss 3: cut the throws, leave the eggs (the screen names their sprite Egg). A throw flying with an egg cannot
            // be cut alone and falls: that fight is lost, with no cooldown, and the player goes again.
            int eggs = 0;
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
                eggs += CutThrows(run);
            }
            Assert.True(eggs > 0);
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
                // The body is gone: swipes at its place do not kill the boss again.
                int explosions = run.Sounds("Sound/EXPLOSION");
                for (int i = 0; i < 3; i++) run.Do(Drag(x - 0.5f, y, x + 0.5f, y, camX, camY));
                Assert.Equal(explosions, run.Sounds("Sound/EXPLOSION"));
                run.Do("wait 1.1");
                Assert.True((bool)run.Get("GUIManager.instance.m_cBossGUI_Ctrl.m_objtex_Win.active"));
                run.Do("click BossGUI_Ctrl.Evt_Btn_StageClose_OK");
            }
            Assert.Equal(4, run.Get("DataManager.UnLock.BossIDX"));
            Assert.InRange((int)run.Get("DataManager.Cool_Time.nBoss_5"), 3600 - 1, 3600);
        }
    }

    // A sword of level 21 (96 damage, more on a critical) outlasts a swipe at bosses 4 and 5: a swipe at boss 4 while its
    // weak points show (they sit on the body) takes a body hit plus three plain hits for each; a fireball of boss 5 that
    // lands loses the fight, which starts no cooldown.
    [Fact]
    public void Boss_4_weak_points_take_triple_damage_and_a_landed_boss_5_fireball_loses_the_fight()
    {
        using (GameRun run = new GameRun(GameRun.SaveWith(s => { s["Sword_Data"]["nSword_IDX"] = 20; s["UnLock"]["BossIDX"] = 4; })))
        {
            run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            int plain = (int)run.Call("DataManager.Get_Attack_Damage", false), critical = (int)run.Call("DataManager.Get_Attack_Damage", true);
            float camX = (float)run.Get("UnityEngine.Camera.main.transform.position.x");
            float camY = (float)run.Get("UnityEngine.Camera.main.transform.position.y");
            Func<string, string> across = o => Drag((float)run.Get(o + "x") - 0.5f, (float)run.Get(o + "y"), (float)run.Get(o + "x") + 0.5f, (float)run.Get(o + "y"), camX, camY);

            run.Do("click MainGUI_Ctrl.Evt_Btn_Boss");
            run.Do("tap Boss_ScrollItem#3");
            run.Do("click BossGUI_Ctrl.Evt_Btn_Rule_OK");
            string weak = Game + "m_cBoss_Ctrl_4.m_arrBossWeak[";
            Func<int> shown = () => ((bool)run.Get(weak + "0].m_spWeak.enabled") ? 1 : 0) + ((bool)run.Get(weak + "1].m_spWeak.enabled") ? 1 : 0);
            for (int i = 0; i < 900 && shown() == 0; i++) run.Do("frames 1");
            int n = shown(), hp = (int)run.Get("DataManager.m_nBossHP");
            Assert.True(n > 0);
            run.Do(across(weak + "0].transform.position."));
            Assert.Equal(0, shown());
            Assert.Contains(hp - (int)run.Get("DataManager.m_nBossHP"), new[] { plain + 3 * plain * n, critical + 3 * plain * n });
            run.Do("click BossGUI_Ctrl.Evt_Btn_Close");
            run.Do("click BossGUI_Ctrl.Evt_Btn_StageClose_OK");

            run.Do("click MainGUI_Ctrl.Evt_Btn_Boss");
            run.Do("tap Boss_ScrollItem#4");
            run.Do("click BossGUI_Ctrl.Evt_Btn_Rule_OK");
            run.Do(across(Game + "m_cBoss_Ctrl_5.m_cBossBody.transform.position."));
            Assert.Contains((int)run.Get("DataManager.m_nBossHP"), new[] { 4000 - plain, 4000 - critical });
            // The first fireballs come after 1 s and burst 3 s later.
            string screen = run.Do("wait 4.5");
            Assert.True((bool)run.Get("GUIManager.instance.m_cBossGUI_Ctrl.m_objtex_Lose.active"));
            Assert.False((bool)run.Get("GUIManager.instance.m_cBossGUI_Ctrl.m_objtex_Win.active"));
            Assert.Contains("m_objWnd_StageClear/m_LbGoldCnt: Gold Earned: 0", screen);
            run.Do("click BossGUI_Ctrl.Evt_Btn_StageClose_OK");
            Assert.Equal(0, run.Get("DataManager.Cool_Time.nBoss_5"));
            Assert.Equal(4, run.Get("DataManager.UnLock.BossIDX"));
            run.Do("click MainGUI_Ctrl.Evt_Btn_Boss");
            run.Do("tap Boss_ScrollItem#4");
            Assert.Equal("BOSS_5", run.Get("DataManager.m_nGameState").ToString());
        }
    }
}
