// The start's scene table: what the game's scene file would hold besides the objects the loader makes by
// reflection from MainManager (see stubs/UnityEngine/SceneLoader.cs for the ops). Worked out from the code:
// array lengths from the constant indexes and loops, prefabs from Instantiate, components from
// GetComponent, tags from the tag tests, parents from the windows that show and hide the labels.
using System.Collections.Generic;

/// <summary>
/// Three read-only tables feed the host. HostSession's constructor hands Rows whole to
/// SceneLoader.Load. Buttons is split per handler into HostSession's button map, which Click and
/// Pressable read. Inputs lists the "Type.field" labels the type command may fill. Names in keys
/// and values are matched by reflection against the game's own type, field and method names, with
/// exact spelling. After Buttons is split, a handler named in two rows would make ToDictionary
/// throw while HostSession's static fields are set up, so each handler may appear only once.
/// </summary>
public static class SceneTable
{
    /// <summary>
    /// Keys take the forms seen below: a type, "Type.field", an element "Type.field[i]", "*.field",
    /// "clip Name", or several space-separated names following a first "Type." name. Each value
    /// holds ops separated by "; ". The entries use the indexer initializer, so a key written twice
    /// doesn't throw: the later value silently replaces the earlier one. A row must therefore be
    /// edited in place rather than added again.
    /// </summary>
    public static readonly Dictionary<string, string> Rows = new Dictionary<string, string>
    {
        // Objects of their own kind, and what the code expects beside them.
        ["IGAWBootstrap"] = "name IGAWPlugin",                  // IGAWBootstrap.Setup finds it by this name
        ["Buff_Object"] = "own",                                // six buffs on the main GUI
        ["Player_Object"] = "own; anim PVP_Normal_Ani",         // PvP player and enemy; their clips call them
        ["Player_Object.m_animCharacter"] = "on this",
        ["PVP_Ctrl.m_cEnemy_Object"] = "rot 0 180 0",                 // faces the player: its own x axis points left
        ["BossBody_Object"] = "own; add CircleCollider2D",      // bosses 4 and 5
        ["Boss_Ctrl_1 Boss_Ctrl_3"] = "inactive",                 // shown by Req_Activate_Ctrl only: the throws tell both of them
        ["Boss_Ctrl_4.m_cBossBody"] = "under m_objBoss",        // hidden with the boss at its death (boss 5 hides its body itself)
        ["BossWeak_Object"] = "add CircleCollider2D",
        ["BossThrow_Object"] = "add CircleCollider2D",
        ["BossFire_Object"] = "add CircleCollider2D SpriteRenderer",
        ["CutSecne_Object"] = "add Animator",
        ["Gem_Object"] = "tag GEM; add CircleCollider2D; radius 0.2",           // gems 0.5 apart on the board
        ["GemHole_Object"] = "tag GEM_HOLE; add CircleCollider2D; radius 0.25",  // an equipped gem's 0.5 reach finds its hole only
        ["Enemy_Object"] = "add Animator SpriteRenderer; sprite 2 2 0 1",     // monster art: pivot at its feet, centre 1 up
        ["Enemy_Object.m_spEnemy"] = "on this",
        ["Boss_ScrollItem"] = "tag BOSS_SELECT",
        ["Get_Point_Effect"] = "add Animator; anim Get_Point_Ani",
        ["*.m_MainCamera"] = "shared MainCamera; tag MainCamera",
        ["*.m_NGUICamera"] = "shared NGUICamera",
        ["BossThrow_Object.m_rdObject"] = "on this",

        // Arrays
        ["EffectManager.m_arrEffects"] = "len 32; add Effect_Destroyer ParticleSystem",
        ["EffectManager.m_arrGUIEffects"] = "len 7; child UILabel; add Effect_Destroyer ParticleSystem",
        ["EffectManager.m_arrGUIEffects[6]"] = "add Get_Point_Effect",
        ["Gem_Ctrl.m_arrGem_Hole"] = "len 5; pos -1.6 -3 0.8 0",
        ["Hunt_ScrollItem.m_arrBtnStage"] = "len 4",
        ["StoryGUI_Ctrl.m_arrCutScenes"] = "len 4",
        ["StoryGUI_Ctrl.m_arrCutScenes[0]"] = "len 4; anim CutScene_1_Ani",
        ["StoryGUI_Ctrl.m_arrCutScenes[1]"] = "anim CutScene_2_Ani",
        ["StoryGUI_Ctrl.m_arrCutScenes[2]"] = "anim CutScene_3_Ani",
        ["StoryGUI_Ctrl.m_arrCutScenes[3]"] = "anim CutScene_4_Ani",
        ["EffectManager.m_arrEffects[0] m_arrEffects[1] m_arrEffects[2] m_arrEffects[24] m_arrEffects[25]"] = "len 32; add Effect_Destroyer ParticleSystem; anim Hammer_Hit_Ani",
        ["TutorialWnd_Ctrl.m_arrHelpWnds"] = "len 4",
        ["TutorialWnd_Ctrl.m_arrLbClose"] = "len 4; under m_arrHelpWnds",
        ["Boss_Ctrl_4.m_arrBossWeak"] = "len 2; under m_objBoss",
        ["PVP_Ctrl.m_arrCloudAni"] = "len 2",
        ["Attack_Ctrl.m_arrMatAttack"] = "len 2",

        // Swing lines: the collider on the line's object, tagged as an attack.
        ["Attack_Ctrl.m_LineAttackTouch"] = "tag ATTACK",
        ["Attack_Ctrl.m_LineAttackAuto"] = "tag ATTACK",
        ["Attack_Ctrl.m_LineAttackCombo"] = "tag ATTACK",
        ["Attack_Ctrl.m_LineColliderTouch"] = "on m_LineAttackTouch",
        ["Attack_Ctrl.m_LineColliderAuto"] = "on m_LineAttackAuto",
        ["Attack_Ctrl.m_LineColliderCombo"] = "on m_LineAttackCombo",
        ["Attack_Ctrl.m_spSword"] = "on m_objSword",
        ["Attack_Ctrl.m_objSword_Org"] = "add SpriteRenderer",
        ["Attack_Ctrl.m_objAttackSkillLine_Org"] = "add AttackSkillLine_Object",
        ["AttackSkillLine_Object.m_LineAttackSkill"] = "tag ATTACK",
        ["AttackSkillLine_Object.m_LineColliderSkill"] = "on m_LineAttackSkill",

        // Animation clips (the animation assets): length and the events each calls on its animator's object.
        ["clip PVP_Normal_Ani"] = "len 1; at 1 Evt_AniNomalState",
        ["clip PVP_Attack_Ani"] = "len 0.5; at 0.1 Evt_Ani_Attack_Sound; at 0.3 Evt_Ani_Attack; at 0.5 Evt_AniEnd",
        ["clip PVP_HeavyAttack_Ani"] = "len 0.8; at 0.3 Evt_Ani_HeavyAttack_Sound; at 0.5 Evt_Ani_HeavyAttack; at 0.8 Evt_AniEnd",
        ["clip PVP_Damage_Ani"] = "len 0.3; at 0.3 Evt_AniEnd",
        ["clip PVP_Delay_Ani"] = "len 0.5; at 0.5 Evt_AniEnd",
        ["clip CutScene_1_Ani"] = "len 2; at 0.5 Evt_Sound_Hammer_Hit; at 2 Evt_CutScene_End",
        ["clip CutScene_2_Ani"] = "len 2; at 0.5 Evt_Sound_Explo; at 2 Evt_CutScene_End",
        ["clip CutScene_3_Ani"] = "len 2; at 0.5 Evt_Sound_OOPS; at 2 Evt_CutScene_End",
        ["clip CutScene_4_Ani"] = "len 2; at 2 Evt_CutScene_End",
        ["clip Get_Point_Ani"] = "len 0.5; at 0.5 Evt_Effect_End",
        ["clip Hammer_Hit_Ani"] = "len 0.3; at 0.1 Evt_HitHammer",

        // Templates the code clones.
        ["Gem_Ctrl.m_cGemObject_Org"] = "prefab",
        ["FeverGem_Ctrl.m_cGemObject_Org"] = "prefab",
        ["Hunt_Ctrl.m_EnemyObject_Org"] = "prefab",
        ["Enemy_Object.m_sdHP_Org"] = "prefab; child UILabel",
        ["Enemy_Object.m_Hp_Objects"] = "under HuntGUI_Ctrl",
        ["Boss_Ctrl_1.m_cThrowObject"] = "prefab",
        ["Boss_Ctrl_3.m_cThrowObject"] = "prefab",
        ["Boss_Ctrl_3.m_cThrowTrapObject"] = "prefab",
        ["Boss_Ctrl_5.m_cFireObject"] = "prefab",
        ["Title_Ctrl.m_objSword_Org"] = "add SpriteRenderer",
        ["Title_Ctrl.m_objEnemyOrg"] = "add SpriteRenderer Animator",
        ["Title_Ctrl.m_spSword"] = "on m_objSword_Org",
        ["Title_Ctrl.m_spEnemy"] = "on m_objEnemyOrg",
        ["SwordUpgrade_Ctrl.m_objBack_Sword_Org"] = "add SpriteRenderer",
        ["Shop_Ctrl.m_Shop_ScrollItem"] = "prefab",
        ["Equipment_Ctrl.m_Equipment_ScrollItem"] = "prefab",
        ["Quest_Ctrl.m_Quest_ScrollItem"] = "prefab",
        ["Reward_Ctrl.m_Reward_ScrollItem"] = "prefab",
        ["SkillIncrease_Ctrl.m_Skill_ScrollItem"] = "prefab",
        ["SwordIncerase_Ctrl.m_Increase_ScrollItem"] = "prefab",
        ["Library_Ctrl.m_Lib_Sword_ScrollItem"] = "prefab",
        ["Library_Ctrl.m_Lib_Jewel_ScrollItem"] = "prefab",
        ["Library_Ctrl.m_Lib_Monster_ScrollItem"] = "prefab",
        ["Setup_Ctrl.m_Lang_ScrollItem"] = "prefab",
        ["StageSelcte_Wnd.m_Hunt_ScrollItem"] = "prefab",
        ["StageSelcte_Wnd.m_Boss_ScrollItem"] = "prefab",

        // Labels the screen shows only while their window or screen is open.
        ["MainGUI_Ctrl.m_cBuff_Auto_Forge m_cBuff_Auto_Drop m_cBuff_Auto_Combine m_cBuff_Auto_Abrasive m_cBuff_Auto_Hunt m_cBuff_Hunt_Attack"] = "under m_objBuffGUI",
        ["MainGUI_Ctrl.m_LbMission m_LbLibrary m_LbRanking m_LbAcheive m_objRewardEffect_1 m_objExtra_RewardEffect_1"] = "under m_objTop2GUI",
        ["MainGUI_Ctrl.m_LbMission_2 m_LbLibrary_2 m_LbRanking_2 m_LbAcheive_2 m_objRewardEffect_2 m_objExtra_RewardEffect_2"] = "under m_objPageGUI",
        ["MainGUI_Ctrl.m_LbHunt m_LbBoss m_LbPVP m_LbSwordView m_objHuntNoty_Effect m_objBossNoty_Effect"] = "under m_objMiddleGUI",
        ["MainGUI_Ctrl.m_LbBtnReward"] = "under m_objHuntNoty_Effect",
        ["MainGUI_Ctrl.m_LbBtnReward_2"] = "under m_objBossNoty_Effect",
        ["MainGUI_Ctrl.m_LbSwordIncrease m_LbSkillIncrease m_LbEquipment"] = "under m_objBottomGUI",
        ["MainGUI_Ctrl.m_texShopBtn"] = "under m_objTopGUI",
        ["MainGUI_Ctrl.m_LbSwordUpgrade"] = "under GUIManager.m_objBtnLb_Sword",      // the upgrade toggle's two faces
        ["MainGUI_Ctrl.m_LbJewelUpgrade"] = "under GUIManager.m_objBtnLb_Jewel",
        ["GUIManager.m_btnUpgrade"] = "under MainGUI_Ctrl.m_objBottomGUI",
        ["GUIManager.m_texBtnBack_Sword m_texBtnBack_Jewel m_objBtnLb_Sword m_objBtnLb_Jewel"] = "under m_btnUpgrade",
        ["GUI_Update_Ctrl.m_LbGold_Point m_LbMineral_Point"] = "under MainGUI_Ctrl",
        ["GUI_Update_Ctrl.m_LbSword_Name m_LbSword_Level m_LbSword_Damage m_LbSword_Stamina m_LbSowrd_Critical_Dmg m_LbSowrd_Critical_Per"] = "under SwordViewGUI_Ctrl",
        ["GUI_Update_Ctrl.m_sdSword_EXP m_sdSword_Fever m_LbSword_Fever_Exp m_LbSword_EXP m_LbSword_Level_2 m_LbSword_Dmg_Now m_LbSword_Stamina_Now m_texFeverBack"] = "under SwordGUI_Ctrl",
        ["GUI_Update_Ctrl.m_LbGem_Make_Count m_LbGem_Have_Count m_LbGem_Info m_LbDamage_Bonus m_LbCritical_Bonus m_LbRate_Bonus m_btnGemMake"] = "under GemGUI_Ctrl",
        ["GUI_Update_Ctrl.m_LbStage m_LbDamage m_LbStamina m_SdStamina"] = "under HuntGUI_Ctrl",
        ["GUI_Update_Ctrl.m_sdStamina m_sdBossHP m_LbBossHP"] = "under BossGUI_Ctrl",
        ["GUI_Update_Ctrl.m_lbPlayerHP m_lbEnemyHP m_lbPlayerDmg m_lbEnemyDmg m_sdPlayerHP m_sdEnemyHP"] = "under PVPGUI_Ctrl",
        ["GUIManager.m_lbAD_Warn m_LbBtnDone"] = "under m_objADWarningWnd",
        ["AD_Buf_Ctrl.m_lbGoldBuf_Time m_lbDouble_Gold"] = "under m_objGoldBuf",
        ["AD_Buf_Ctrl.m_lbExpBuf_Time"] = "under m_objExpBuf",
        ["MainGUI_Ctrl.m_LbQuitGame m_LbBtnOK m_LbBtnNo"] = "under m_objQuit_Wnd",
        ["MainGUI_Ctrl.m_LbPVPWarn m_LbBtnDone"] = "under m_objPVPWarn_Wnd",
        ["MainGUI_Ctrl.m_LbSNS_Share_Msg m_LbSNS_Bonus m_LbBtnSNS_OK m_LbBtnSNS_No"] = "under m_objSNS_Share_Wnd",
        ["SwordGUI_Ctrl.m_lbReview m_lbBtnYes m_lbBtnNo"] = "under m_objReviewWnd",
        ["GemGUI_Ctrl.m_lbRemoveGold m_LbJewelRemove m_LbBtnOK m_LbBtnNo"] = "under m_objGemRemove_Wnd",
        ["GemGUI_Ctrl.m_lbJewelValue m_lbEquipBonus m_LbJewelability m_LbJewelEquip m_LbBtnDone"] = "under m_objGemBonus_Wnd",
        ["GemGUI_Ctrl.m_lbWaningGold m_LbJewelRemoveWarn m_LbBtnDone_2"] = "under m_objGemWaning_Wnd",
        ["GemGUI_Ctrl.m_LbSlotWarn m_LbBtnDone_3"] = "under m_objSlotLock_Wnd",
        ["GemGUI_Ctrl.m_LbCapacityWarn"] = "under m_objCapacityWarn_Wnd",
        ["GemGUI_Ctrl.m_LbBtnJewelMake m_objDropBtn_Effect"] = "under GUI_Update_Ctrl.m_btnGemMake",
        ["HuntGUI_Ctrl.m_LbLastStageNum m_LbHuntCnt m_LbGoldCnt m_LbAbrasiveCnt m_LbTime m_LbBattleEnd m_LbBtnQuit"] = "under m_objWnd_StageOver",
        ["HuntGUI_Ctrl.m_LbMsgQuit m_LbBtnOK m_LbBtnNo"] = "under m_objWnd_StageClose",
        ["HuntGUI_Ctrl.m_LbDragScript m_LbRangeScript m_objMsg_BtnDone"] = "under m_objMsg_Rule",
        ["HuntGUI_Ctrl.m_LbBtnDone"] = "under m_objMsg_BtnDone",
        ["HuntGUI_Ctrl.m_LbBtnClose"] = "under m_BtnMain",
        ["HuntGUI_Ctrl.m_LbAttackAll m_LbAttackAll_Cnt"] = "under m_BtnAttackAll",
        ["BossGUI_Ctrl.m_LbGoldCnt m_LbAbrasiveCnt m_objtex_Win m_objtex_Lose m_LbBattleEnd m_LbBtnQuit"] = "under m_objWnd_StageClear",
        ["BossGUI_Ctrl.m_LbMsgQuit m_LbBtnOK m_LbBtnNo"] = "under m_objWnd_StageClose",
        ["BossGUI_Ctrl.m_LbRule m_LbBtnDone"] = "under m_objMsg_Rule",
        ["BossGUI_Ctrl.m_LbBtnClose"] = "under m_BtnMain",
        ["PVPGUI_Ctrl.m_LbGoldCnt m_LbAbrasiveCnt m_texWin m_texLose m_LbBattleEnd m_LbBtnQuit"] = "under m_objWnd_StageClear",
        ["PVPGUI_Ctrl.m_LbMatching m_LbMatching_2 m_sdMatching m_texVS"] = "under m_objWnd_FindPlayer",
        ["PVPGUI_Ctrl.m_LbMsgQuit m_LbBtnOK m_LbBtnNo"] = "under m_objWnd_StageClose",
        ["PVPGUI_Ctrl.m_LbMsgHelp m_LbBtnDone"] = "under m_objMsg_Rule",
        ["PVPGUI_Ctrl.m_LbBtnClose"] = "under m_btnClose",
        ["PVPGUI_Ctrl.m_btnMove_F m_btnMove_B m_btnDefence m_btnAttack m_btnAttackHeavy"] = "under m_objPlayGUI",
        ["PVP_FindPlayerGUI_Ctrl"] = "under PVPGUI_Ctrl",
        ["PVPGUI_Ctrl.m_objWnd_FindPlayer"] = "on m_cPVP_FindPlayerGUI_Ctrl",    // the matching window is that panel: it shows it, FIGHT! hides it
        ["SaleWnd_Ctrl.m_lbSaleTitle m_lbSaleScript m_lbSaleRate m_lbSalePrice m_lbSaleWarn"] = "under m_objSaleLabels",
        ["SaleWnd_Ctrl.m_lbShopTitle m_lbShopTitle_Script m_lbShopScript m_lbShopPrice m_lbShopWarn"] = "under m_objShopLabels",
        ["Setup_Ctrl.m_lbSetupTitle m_lbBtnCloudSave m_lbBtnCloudLoad m_lbBtnSoundSetup m_lbBtnLangSetup m_lbBtnReview m_lbBtnCoupon m_lbBtnCredit m_lbBtnQuitGame"] = "under m_objSetup",
        ["Setup_Ctrl.m_lbBtnSound m_lbBtnBGM m_tex_Sound m_tex_Music"] = "under m_objSound",
        ["Setup_Ctrl.m_lbCouponGold m_lbCouponAbrasive"] = "under m_objCouponRewardAni",
        ["Setup_Ctrl.m_lbCloudMsg m_lbCloudMsg_Warn m_objCloud_SaveOK m_objCloud_LoadOK m_objCloud_CANCEL m_objCloud_DONE"] = "under m_objCloud_Wnd",
        ["Setup_Ctrl.m_LbBtnCloudSaveOK"] = "under m_objCloud_SaveOK",
        ["Setup_Ctrl.m_LbBtnCloudLoadOK"] = "under m_objCloud_LoadOK",
        ["Setup_Ctrl.m_LbBtnCloudNo"] = "under m_objCloud_CANCEL",
        ["Setup_Ctrl.m_LbBtnCloudDone"] = "under m_objCloud_DONE",
        ["Setup_Ctrl.m_lbCouponInput m_lbBtnCouponInput m_lbBtnCouponDone"] = "under m_objSetup",     // nothing opens the coupon window: its input stays on the menu
        ["Setup_Ctrl.m_lbBtnCouponTitle"] = "under m_objCoupon",
        ["Library_Ctrl.m_lbSwordName m_lbSwordAttack m_lbSwordStamina m_lbSwordCriticalDmg m_lbSwordCriticalRate"] = "under m_btnInven_Sword",
        ["Library_Ctrl.m_lbJewelName m_lbJewelInfo"] = "under m_btnInven_Jewel",
        ["Library_Ctrl.m_lbMonsterName"] = "under m_btnInven_Monster",
        ["Library_ScrollItem.m_texInven_1 m_texLock_1 m_lbInven_1 m_lbLv_1"] = "under m_btnInven_1",
        ["Library_ScrollItem.m_texInven_2 m_texLock_2 m_lbInven_2 m_lbLv_2"] = "under m_btnInven_2",
        ["Library_ScrollItem.m_texInven_3 m_texLock_3 m_lbInven_3 m_lbLv_3"] = "under m_btnInven_3",
        ["Setup_Ctrl.m_Lang_Scroll_View"] = "under m_objLanguage; add UIPanel",
        ["Setup_Ctrl.m_Lang_Scroll_Grid"] = "under m_Lang_Scroll_View",
        ["Shop_ScrollItem.m_texIcon m_lb_Title m_lb_Script m_lb_Price m_btnPurchase m_lbPurchase"] = "under m_objShop_GUI",
        ["Shop_ScrollItem.m_lbSplit"] = "under m_objSplit_GUI",
        ["Equipment_ScrollItem.m_texIcon m_lb_Title m_objPurchase_GUI m_objEquipment_GUI"] = "under m_objEquipItem_GUI",
        ["Equipment_ScrollItem.m_lb_Script m_lb_Price m_btnPurchase m_lbPurchase"] = "under m_objPurchase_GUI",
        ["Equipment_ScrollItem.m_lb_Value m_lb_Level m_lbEquipting"] = "under m_objEquipment_GUI",
        ["Equipment_ScrollItem.m_lbSplit"] = "under m_objSplit_GUI",
        ["IncreaseSkill_ScrollItem.m_lb_Title m_lb_Script m_lb_Value m_lb_Increase m_lb_Price m_texPriceIcon m_btnPurchase m_texAD_Icon m_texIcon m_lbPurchase m_objTutorial_Arrow"] = "under m_objIncrease_GUI",
        ["IncreaseSkill_ScrollItem.m_texSplitBack m_lbSplit"] = "under m_objSplit_GUI",
        ["IncreaseSword_ScrollItem.m_lb_Title m_lb_Script m_lb_Increase m_lb_Price m_texPriceIcon m_btnPurchase m_texAD_Icon m_texIcon m_lbPurchase m_objTutorial_Arrow"] = "under m_objIncrease_GUI",
        ["IncreaseSword_ScrollItem.m_texSplitBack m_lbSplit"] = "under m_objSplit_GUI",
        ["Reward_ScrollItem.m_lbTitle m_lbRewardScript m_lbBtnReward m_lb_ClearValue m_sdValue m_texIcon m_BtnGetReward"] = "under m_objReward_GUI",
        ["Reward_ScrollItem.m_lbSplit"] = "under m_objSplit_GUI",
        ["Boss_ScrollItem.m_lbEnable"] = "under m_texBack_Enable",
        ["Boss_ScrollItem.m_lbDisable"] = "under m_texBack_Disable",

        // Scroll views and grids.
        ["Shop_Ctrl.m_Shop_Scroll_View"] = "add UIPanel",
        ["Equipment_Ctrl.m_Equipment_Scroll_View"] = "add UIPanel",
        ["Equipment_Ctrl.m_Equipment_Scroll_Grid"] = "add UIGrid",
        ["Quest_Ctrl.m_Quest_Scroll_View"] = "add UIPanel",
        ["Reward_Ctrl.m_Reward_Scroll_View"] = "add UIPanel",
        ["SkillIncrease_Ctrl.m_Skill_Scroll_View"] = "add UIPanel",
        ["SwordIncerase_Ctrl.m_Increase_Scroll_View"] = "add UIPanel",
        ["Library_Ctrl.m_Lib_Sword_Scroll_View"] = "under m_Lib_Sword_Scroll; add UIPanel",
        ["Library_Ctrl.m_Lib_Sword_Scroll_Grid"] = "under m_Lib_Sword_Scroll_View",
        ["Library_Ctrl.m_Lib_Jewel_Scroll_View"] = "under m_Lib_Jewel_Scroll; add UIPanel",
        ["Library_Ctrl.m_Lib_Jewel_Scroll_Grid"] = "under m_Lib_Jewel_Scroll_View",
        ["Library_Ctrl.m_Lib_Monster_Scroll_View"] = "under m_Lib_Monster_Scroll; add UIPanel",
        ["Library_Ctrl.m_Lib_Monster_Scroll_Grid"] = "under m_Lib_Monster_Scroll_View",
        ["StageSelcte_Wnd.m_Hunt_Scroll_View"] = "under m_Hunt_Scroll; add UIPanel",
        ["StageSelcte_Wnd.m_Hunt_Scroll_Grid"] = "under m_Hunt_Scroll_View",
        ["StageSelcte_Wnd.m_lbHuntTitle"] = "under m_Hunt_Scroll",
        ["StageSelcte_Wnd.m_Boss_Scroll_View"] = "under m_Boss_Scroll; add UIPanel",
        ["StageSelcte_Wnd.m_Boss_Scroll_Grid"] = "under m_Boss_Scroll_View",
        ["StageSelcte_Wnd.m_lbBossTitle"] = "under m_Boss_Scroll",
    };

    // The handlers the scene's buttons call (NGUI's onClick) and what each button sits on, where the code disables
    // or hides it: a field path from the handler's component (a UIButton, or the object the code hides), "arg.F"
    // for field F of the object the button passes, a path from another game type's object, or "" for the
    // component's own object. Any other Evt_Btn_* handler is a button on its component's object; "none": no
    // button calls it.
    public static readonly Dictionary<string, string> Buttons = new Dictionary<string, string>
    {
        // The main screen's groups: top (shop, setup), top 2 and middle (hidden with a page open), bottom, the page's
        // own (a second set of the top 2 buttons), the buffs; its windows.
        ["MainGUI_Ctrl.Evt_Btn_PageShop Evt_Btn_PageSetup"] = "m_objTopGUI",
        ["MainGUI_Ctrl.Evt_Btn_PageClose"] = "m_objPageGUI",
        ["MainGUI_Ctrl.Evt_Btn_Quest Evt_Btn_Library Evt_Btn_Reward"] = "m_objTop2GUI|m_objPageGUI",
        ["ArchieveManager.Req_ShowArchieveGUI ReaderBoardManager.Req_ShowReaderBoardGUI"] = "MainGUI_Ctrl.m_objTop2GUI|MainGUI_Ctrl.m_objPageGUI",
        ["MainGUI_Ctrl.Evt_Btn_Hunt Evt_Btn_Boss Evt_Btn_PvP"] = "m_objMiddleGUI",
        ["GUIManager.Evt_Btn_SwordView"] = "m_cMainGUI_Ctrl.m_objMiddleGUI",
        ["MainGUI_Ctrl.Evt_Btn_SwordIncrease Evt_Btn_SKillIncrease Evt_Btn_Equipmnet"] = "m_objBottomGUI",
        ["GUIManager.Evt_Btn_Upgrade"] = "m_btnUpgrade",
        ["MainGUI_Ctrl.Evt_Btn_Quit_OK"] = "m_objQuit_Wnd|m_cSetup_Ctrl.m_objSetup",     // also setup's Quit Game
        ["MainGUI_Ctrl.Evt_Btn_Quti_CANCEL"] = "m_objQuit_Wnd",
        ["MainGUI_Ctrl.Evt_Btn_PVPWarn_Done"] = "m_objPVPWarn_Wnd",
        ["MainGUI_Ctrl.Evt_Btn_SNS_Share_Wnd"] = "m_objSNS_BONUS_Btn",
        ["MainGUI_Ctrl.Evt_Btn_SNS_Link_OK Evt_Btn_SNS_Link_CANCEL"] = "m_objSNS_Share_Wnd",
        ["MainGUI_Ctrl.Evt_Btn_HuntAttackDouble_ONOFF"] = "m_cBuff_Hunt_Attack.m_btnBuff",
        ["Buff_Object.Evt_Btn_BuffON_OFF"] = "m_btnBuff",
        ["GUIManager.Evt_Btn_AdWarningWnd_OK"] = "m_objADWarningWnd",
        ["GUIManager.Evt_Btn_Sword Evt_Btn_Sword_Effect Evt_Btn_Jewel Evt_Btn_Jewel_Copy Evt_Btn_Gold Evt_Btn_Abrasive Evt_Btn_Init"] = "m_objTEST_GUI",
        ["SwordGUI_Ctrl.Evt_Btn_Review_YES Evt_Btn_Review_NO"] = "m_objReviewWnd",
        ["ObjectViewGUI_Ctrl.Evt_Btn_View"] = "m_btnView",
        ["TutorialWnd_Ctrl.Evt_Btn_Close"] = "m_arrHelpWnds",

        // Fights: the quit button, the rule message, the play buttons (press and release), the result and quit windows.
        ["HuntGUI_Ctrl.Evt_Btn_StageClose"] = "m_BtnMain",
        ["HuntGUI_Ctrl.Evt_Btn_StageClose_No"] = "m_objWnd_StageClose",
        ["HuntGUI_Ctrl.Evt_Btn_StageClose_OK"] = "m_objWnd_StageClose|m_objWnd_StageOver",
        ["HuntGUI_Ctrl.Evt_Btn_Rule_OK"] = "m_objMsg_BtnDone",
        ["HuntGUI_Ctrl.Evt_Btn_ComboAttack_Press Evt_Btn_ComboAttack_Release"] = "m_BtnComboAttack",
        ["HuntGUI_Ctrl.Evt_Btn_Attack_All"] = "m_BtnAttackAll",
        ["BossGUI_Ctrl.Evt_Btn_Close"] = "m_BtnMain",
        ["BossGUI_Ctrl.Evt_Btn_StageClose_No"] = "m_objWnd_StageClose",
        ["BossGUI_Ctrl.Evt_Btn_StageClose_OK"] = "m_objWnd_StageClose|m_objWnd_StageClear",
        ["BossGUI_Ctrl.Evt_Btn_Rule_OK"] = "m_objMsg_Rule",
        ["PVPGUI_Ctrl.Evt_Btn_Close"] = "m_btnClose",
        ["PVPGUI_Ctrl.Evt_Btn_Forward Evt_Btn_ForwardRelease"] = "m_btnMove_F",
        ["PVPGUI_Ctrl.Evt_Btn_Backward Evt_Btn_BackRelease"] = "m_btnMove_B",
        ["PVPGUI_Ctrl.Evt_Btn_Deffence Evt_Btn_DefenceRelease"] = "m_btnDefence",
        ["PVPGUI_Ctrl.Evt_Btn_Attack"] = "m_btnAttack",
        ["PVPGUI_Ctrl.Evt_Btn_Critical"] = "m_btnAttackHeavy",
        ["PVPGUI_Ctrl.Evt_Btn_Rule_OK"] = "m_objMsg_Rule",
        ["PVPGUI_Ctrl.Evt_Btn_StageClose_No"] = "m_objWnd_StageClose",
        ["PVPGUI_Ctrl.Evt_Btn_StageClose_OK"] = "m_objWnd_StageClose|m_objWnd_StageClear",
        ["PVP_FindPlayerGUI_Ctrl.Evt_Btn_ClickLogin Evt_Btn_ClickLogOut Evt_Btn_ClcikCreateRoom Evt_Btn_ClcikShowRoom Evt_Btn_GetPlayer Evt_Btn_Close"] = "none",  // the room test panel's, not in the game
        ["StageSelcte_Wnd.Evt_Btn_Hunt_Stage"] = "arg.m_BtnStage",
        ["StageSelcte_Wnd.Evt_Btn_Boss_Stage"] = "none",       // a tap on a boss item calls it (Update)

        // Gems.
        ["GemGUI_Ctrl.Evt_Btn_Make_Gem"] = "GUI_Update_Ctrl.m_btnGemMake",
        ["GemGUI_Ctrl.Evt_Btn_Remove_Gem_OK Evt_Btn_Remove_Gem_No"] = "m_objGemRemove_Wnd",
        ["GemGUI_Ctrl.Evt_Btn_Close_Bonus_Wnd"] = "m_objGemBonus_Wnd",
        ["GemGUI_Ctrl.Evt_Btn_Close_Waning_Wnd"] = "m_objGemWaning_Wnd",
        ["GemGUI_Ctrl.Evt_Btn_Close_SlotLock_Wnd"] = "m_objSlotLock_Wnd",

        // Pages: setup's menu, sound page and cloud window; the library's tabs and entries; the scroll items' buttons.
        ["Setup_Ctrl.Evt_Btn_SoundSetup Evt_Btn_Language Evt_Btn_Credit Evt_Btn_Review Evt_Btn_Community Evt_Btn_Coupon Evt_Btn_SaveData Evt_Btn_ReloadData Evt_Btn_Coupon_Done"] = "m_objSetup",
        ["Setup_Ctrl.Evt_Btn_Sound Evt_Btn_Music"] = "m_objSound",
        ["Setup_Ctrl.Evt_Btn_SaveData_OK"] = "m_objCloud_SaveOK",
        ["Setup_Ctrl.Evt_Btn_ReloadData_OK"] = "m_objCloud_LoadOK",
        ["Setup_Ctrl.Evt_Btn_CloudCancel"] = "m_objCloud_CANCEL",
        ["Setup_Ctrl.Evt_Btn_CloudDone"] = "m_objCloud_DONE",
        ["CloudManager.Evt_Btn_Save Evt_Btn_Load"] = "none",    // MainManager's cloud save and load call them
        ["Language_ScrollItem.Evt_Btn_Select_Lang"] = "m_BtnLang",
        ["Library_Ctrl.Evt_Activate_Sword Evt_Activate_Jewel Evt_Activate_Monster"] = "",
        ["Library_Ctrl.Evt_Btn_Inven_Sword"] = "m_btnInven_Sword",
        ["Library_Ctrl.Evt_Btn_Inven_Jewel"] = "m_btnInven_Jewel",
        ["Library_Ctrl.Evt_Btn_Inven_Monster"] = "m_btnInven_Monster",
        ["Library_ScrollItem.Evt_Btn_Inven_1"] = "m_btnInven_1",
        ["Library_ScrollItem.Evt_Btn_Inven_2"] = "m_btnInven_2",
        ["Library_ScrollItem.Evt_Btn_Inven_3"] = "m_btnInven_3",
        ["Quest_Ctrl.Evt_Btn_GetPointAll"] = "m_btnGetPointAll",
        ["Quest_ScrollItem.Evt_Btn_GetPoint"] = "m_BtnGetPoint",
        ["Reward_ScrollItem.Evt_Btn_GetReward"] = "m_BtnGetReward",
        ["Shop_ScrollItem.Evt_Btn_Purchase Equipment_ScrollItem.Evt_Btn_Purchase"] = "m_btnPurchase",
        ["IncreaseSword_ScrollItem.Evt_Btn_Purchace IncreaseSkill_ScrollItem.Evt_Btn_Purchace"] = "m_btnPurchase",
    };

    // The labels the scene makes input fields.
    public static readonly string[] Inputs = { "Setup_Ctrl.m_lbCouponInput" };
}
