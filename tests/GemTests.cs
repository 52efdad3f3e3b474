// Gems. Kinds and levels are drawn at random: the tests read the draws and act on them.
using System;
using System.Linq;
using Xunit;

public class GemTests
{
    const string Gems = "DataManager.m_lstGemObject";
    const string Holes = "GUIManager.instance.m_cGemGUI_Ctrl.m_cGemCtrl.m_arrGem_Hole";

    // A new game, story skipped, straight to the gem screen.
    static GameRun ToGems()
    {
        GameRun run = new GameRun().ToForge(wait: false);
        run.Do("click GUIManager.Evt_Btn_Upgrade");
        return run;
    }

    // The screen point of an object (the main camera maps world * 100 around the screen centre).
    static string At(GameRun run, string path)
    {
        float x = (float)run.Get(path + ".transform.position.x") - (float)run.Get("UnityEngine.Camera.main.transform.position.x");
        float y = (float)run.Get(path + ".transform.position.y") - (float)run.Get("UnityEngine.Camera.main.transform.position.y");
        return FormattableString.Invariant($"{x * 100 + 360} {y * 100 + 640}");
    }

    static int Count(GameRun run) { return (int)run.Get(Gems + ".Count"); }
    static int Kind(GameRun run, int gem) { return (int)run.Get(Gems + "[" + gem + "].nGEM_KIND"); }
    static int Level(GameRun run, int gem) { return (int)run.Get(Gems + "[" + gem + "].nGEM_LEVEL"); }

    // Two loose gems of one kind and level.
    static bool Pair(GameRun run, out int a, out int b)
    {
        for (a = 0; a < Count(run); a++)
            for (b = a + 1; b < Count(run); b++)
                if (Kind(run, a) == Kind(run, b) && Level(run, a) == Level(run, b) && !(bool)run.Get(Gems + "[" + a + "].bEQUIPED") && !(bool)run.Get(Gems + "[" + b + "].bEQUIPED")) return true;
        a = b = -1;
        return false;
    }

    [Fact]
    public void Gems_make_combine_equip_copy_and_remove()
    {
        using (GameRun run = ToGems())
        {
            Assert.Equal("GEM_UPGRADE", run.Get("DataManager.m_nGameState").ToString());
            Assert.Contains("GemGUI_Ctrl/m_LbGem_Have_Count: 1 / 10", run.Do("click GemGUI_Ctrl.Evt_Btn_Make_Gem"));
            Assert.InRange(Kind(run, 0), 1, 3);

            // Two drops at the start; one comes back within the 30 s recharge. Gems until two share a kind.
            Assert.Contains("GemGUI_Ctrl/m_btnGemMake [disabled]", run.Do("click GemGUI_Ctrl.Evt_Btn_Make_Gem"));
            Assert.Contains("GemGUI_Ctrl/m_btnGemMake [enabled]", run.Do("wait 30"));
            Assert.Equal(1, (int)run.Get("DataManager.Jewel_Data.nJewel_Drop_Cnt"));
            int a, b;
            while (!Pair(run, out a, out b))
            {
                Assert.True(Count(run) < 4);
                if ((int)run.Get("DataManager.Jewel_Data.nJewel_Drop_Cnt") == 0) run.Do("wait 30");
                run.Do("click GemGUI_Ctrl.Evt_Btn_Make_Gem");
            }

            // Back and forth between the screens lays the board out in rows; one dragged onto the other: one
            // gem left, a level higher (its object view pops up).
            run.Do("wait 2");
            run.Do("click GUIManager.Evt_Btn_Upgrade");
            run.Do("click GUIManager.Evt_Btn_Upgrade");
            Assert.True(Pair(run, out a, out b));
            int count = Count(run), kind = Kind(run, a);
            run.Do("drag " + At(run, Gems + "[" + b + "]") + " " + At(run, Gems + "[" + a + "]"));
            Assert.Equal(count - 1, Count(run));
            int gem = Enumerable.Range(0, Count(run)).First(i => Level(run, i) == 2);
            Assert.Equal(kind, Kind(run, gem));
            Assert.Contains("ObjectViewGUI_Ctrl/m_lbLevel: Lv.2", run.Do("wait 1"));
            run.Do("click ObjectViewGUI_Ctrl.Evt_Btn_View");

            // Onto the hole of its kind (holes 0, 1, 2 take damage, critical damage, critical rate): the bonus
            // goes to the sword's values.
            string hole = Holes + "[" + (kind - 1) + "]", field = "DataManager.Gem_Bonus." + new[] { "nDamage", "nCritical_Dmg", "fCritical_per" }[kind - 1];
            Assert.Contains("m_objGemBonus_Wnd/m_lbEquipBonus: +", run.Do("drag " + At(run, Gems + "[" + gem + "]") + " " + At(run, hole)));
            Assert.True((bool)run.Get(Gems + "[" + gem + "].bEQUIPED"));
            Assert.Equal(2, (int)run.Get(hole + ".EQUIPED_LEVEL"));
            float bonus = Convert.ToSingle(run.Get(field));
            Assert.True(bonus > 0);
            Assert.Equal(bonus, (float)run.Get(Gems + "[" + gem + "].fEQUIPED_BONUS"));
            run.Do("click GemGUI_Ctrl.Evt_Btn_Close_Bonus_Wnd");

            // A tap on the equipped gem asks for the level's gold; OK pays it and frees the hole.
            int gold = (int)run.Get("DataManager.Point_Data.nGold_Point");
            Assert.Contains("m_objGemRemove_Wnd/m_lbRemoveGold: 400", run.Do("tap " + At(run, Gems + "[" + gem + "]")));
            run.Do("click GemGUI_Ctrl.Evt_Btn_Remove_Gem_OK");
            Assert.Equal(gold - 400, (int)run.Get("DataManager.Point_Data.nGold_Point"));
            Assert.False((bool)run.Get(Gems + "[" + gem + "].bEQUIPED"));
            Assert.Equal(0, (int)run.Get(hole + ".EQUIPED_KIND"));
            Assert.Equal(0f, Convert.ToSingle(run.Get(field)));
        }
    }

    // Copy, the milestone reward for a level-10 gem: from the reward page to the gem screen, one gem per first
    // three holes, at the equipped level (level 1 of the hole's kind when it is empty).
    [Fact]
    public void Gem_copy_is_the_level_10_gem_milestone()
    {
        using (GameRun run = new GameRun(GameRun.SaveWith(s => s["UnLock"]["DamageGem_IDX"] = 9)))
        {
            run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            run.Do("click MainGUI_Ctrl.Evt_Btn_Reward");
            int count = Count(run);
            run.Do("click Reward_ScrollItem#11.Evt_Btn_GetReward");
            Assert.Equal("GEM_UPGRADE", run.Get("DataManager.m_nGameState").ToString());
            Assert.Equal(count + 3, Count(run));
            Assert.Equal(new[] { 1, 2, 3 }, Enumerable.Range(count, 3).Select(i => Kind(run, i)));
            Assert.Equal(new[] { 1, 1, 1 }, Enumerable.Range(count, 3).Select(i => Level(run, i)));
        }
    }

    [Fact]
    public void Gem_auto_skills_combine_drop_and_grant_abrasive()
    {
        using (GameRun run = ToGems())
        {
            int a, b;
            run.Do("click GemGUI_Ctrl.Evt_Btn_Make_Gem");
            run.Do("click GemGUI_Ctrl.Evt_Btn_Make_Gem");
            while (!Pair(run, out a, out b))
            {
                Assert.True(Count(run) < 4);
                run.Do("wait 30");
                run.Do("click GemGUI_Ctrl.Evt_Btn_Make_Gem");
            }

            // Skill page (welcome abrasive 500): auto combine Lv.5 (36 s), auto drop Lv.4 (42 s), auto abrasive Lv.6 (60 s).
            run.Do("click MainGUI_Ctrl.Evt_Btn_SKillIncrease");
            for (int i = 0; i < 5; i++) run.Do("click IncreaseSkill_ScrollItem#13.Evt_Btn_Purchace");
            for (int i = 0; i < 4; i++) run.Do("click IncreaseSkill_ScrollItem#12.Evt_Btn_Purchace");
            for (int i = 0; i < 6; i++) run.Do("click IncreaseSkill_ScrollItem#15.Evt_Btn_Purchace");
            run.Do("click MainGUI_Ctrl.Evt_Btn_PageClose");
            int count = Count(run), pairKind = Kind(run, a), abrasive = (int)run.Get("DataManager.Point_Data.nAbrasive_Point");
            Assert.Equal(500 - 132 - 81 - 208, abrasive);

            run.Do("wait 37");
            Assert.Equal(count - 1, Count(run));
            Assert.Contains(pairKind, Enumerable.Range(0, Count(run)).Where(i => Level(run, i) == 2).Select(i => Kind(run, i)));
            run.Do("wait 6");
            Assert.Equal(count, Count(run));
            Assert.Equal(abrasive, (int)run.Get("DataManager.Point_Data.nAbrasive_Point"));
            run.Do("wait 18");
            Assert.Equal(abrasive + 2, (int)run.Get("DataManager.Point_Data.nAbrasive_Point"));
        }
    }

    // Two top-level (30) gems are left alone by the auto combine, as a drop of one on the other leaves them.
    [Fact]
    public void Gem_auto_combine_leaves_two_top_level_gems()
    {
        string dir = GameRun.SaveWith(s =>
        {
            s["Jewel_List"]["m_lstJewelObjects"] = System.Text.Json.Nodes.JsonNode.Parse(
                "[{\"m_nKind\":1,\"m_nLevel\":30,\"m_bEquiped\":false,\"m_nEquiped_IDX\":-1,\"m_fEquiped_Bonus\":0},{\"m_nKind\":1,\"m_nLevel\":30,\"m_bEquiped\":false,\"m_nEquiped_IDX\":-1,\"m_fEquiped_Bonus\":0}]");
            s["Jewel_Data"]["nJewel_Capacity_Cnt"] = 2;
            s["Skill_Data"]["nAuto_Combine_LV"] = 1;
            s["Cool_Time"]["nAuto_Combine_Sec"] = 1;
        });
        using (GameRun run = new GameRun(dir))
        {
            run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            run.Do("click GUIManager.Evt_Btn_Upgrade");
            Assert.Equal(2, Count(run));
            run.Do("wait 5");
            Assert.Equal(2, Count(run));
            Assert.Equal(30, Level(run, 0));
        }
    }

    // A hole takes only its own kind; a locked hole (4 and 5 until bought) opens the slot window when touched.
    [Fact]
    public void Gem_holes_refuse_other_kinds_and_locked_ones_show_the_slot_window()
    {
        using (GameRun run = ToGems())
        {
            run.Do("click GemGUI_Ctrl.Evt_Btn_Make_Gem");
            run.Do("wait 2");
            int kind = Kind(run, 0);
            Assert.DoesNotContain("m_objGemBonus_Wnd", run.Do("drag Gem_Object#0 GemHole_Object#" + kind % 3));
            Assert.False((bool)run.Get(Gems + "[0].bEQUIPED"));
            Assert.Equal(0, (int)run.Get(Holes + "[" + kind % 3 + "].EQUIPED_KIND"));

            Assert.DoesNotContain("m_objSlotLock_Wnd", run.Do("tap GemHole_Object#2"));
            Assert.Contains("GemGUI_Ctrl/m_objSlotLock_Wnd/m_LbSlotWarn: ", run.Do("tap GemHole_Object#3"));
        }
    }

    // The equipped gem, its hole and its rolled bonus come back after a restart, still removable from its hole.
    [Fact]
    public void Gem_equipped_comes_back_after_a_restart()
    {
        string path;
        float bonus;
        int kind;
        using (GameRun run = ToGems())
        {
            run.Do("click GemGUI_Ctrl.Evt_Btn_Make_Gem");
            run.Do("wait 2");
            kind = Kind(run, 0);
            run.Do("drag Gem_Object#0 GemHole_Object#" + (kind - 1));
            bonus = (float)run.Get(Gems + "[0].fEQUIPED_BONUS");
            run.Do("quit");
            path = run.DataPath;
        }
        using (GameRun run = new GameRun(path))
        {
            run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            string gems = run.Do("click GUIManager.Evt_Btn_Upgrade");
            Assert.DoesNotContain("m_objGemBonus_Wnd", gems);
            Assert.Equal(1, Count(run));
            Assert.True((bool)run.Get(Gems + "[0].bEQUIPED"));
            Assert.Equal(kind, (int)run.Get(Holes + "[" + (kind - 1) + "].EQUIPED_KIND"));
            Assert.Equal(bonus, Convert.ToSingle(run.Get("DataManager.Gem_Bonus." + new[] { "nDamage", "nCritical_Dmg", "fCritical_per" }[kind - 1])));
            Assert.Contains("m_objGemRemove_Wnd/m_lbRemoveGold: 100", run.Do("tap Gem_Object#0"));
        }
    }
}
