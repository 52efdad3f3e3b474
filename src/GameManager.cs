/*
 * Switches the game between screens by keeping one controller active at a time, and
 * DataManager.m_nGameState is the shared record of which one that is. Each Req_Activate method
 * first deactivates the controller for the current state, then activates the new one, and only
 * then writes the new state, so Deactivate_Ctrl must see the old value. Update forwards per-frame
 * input to the controller matching the state. The sword upgrade and gem auto skills tick every
 * frame in any state.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    [Header("Reperence Class")]
    public Title_Ctrl m_cTitle_Ctrl;
    public PVP_Ctrl m_cPvP_Ctrl;
    public Gem_Ctrl m_cGem_Ctrl;
    public Hunt_Ctrl m_cHunt_Ctrl;
    public Attack_Ctrl m_cAttack_Ctrl;
    public SwordUpgrade_Ctrl m_cSwordUpgrade_Ctrl;
    public SwordView_Ctrl m_cSwordView_Ctrl;
    public ObjectView_Ctrl m_cObjectView_Ctrl;

    /// <summary>
    /// Shared backdrop for bosses 1, 3, 4 and 5. It is hidden at startup and again whenever one of
    /// those states is left.
    /// </summary>
    public GameObject m_objBossStage;
    public Boss_Ctrl_1 m_cBoss_Ctrl_1;
    public Boss_Ctrl_3 m_cBoss_Ctrl_3;
    public Boss_Ctrl_4 m_cBoss_Ctrl_4;
    public Boss_Ctrl_5 m_cBoss_Ctrl_5;

    // Use this for initialization
    public void Initialize ()
    {
        m_cTitle_Ctrl.Initialize();
        m_cPvP_Ctrl.Initialize();
        m_cGem_Ctrl.Initialize();
        m_cHunt_Ctrl.Initialize();
        m_cSwordUpgrade_Ctrl.Initialize();
        m_cSwordView_Ctrl.Initialize();
        m_cObjectView_Ctrl.Initialize();

        m_cBoss_Ctrl_1.Initialize();
        m_cBoss_Ctrl_3.Initialize();
        m_cBoss_Ctrl_4.Initialize();
        m_cBoss_Ctrl_5.Initialize();

        m_cAttack_Ctrl.Initialize();
        m_objBossStage.SetActive(false);
    }

    /// <summary>
    /// Re-runs setup for only the gem, sword upgrade and sword view controllers and leaves the
    /// other controllers untouched.
    /// </summary>
    public void Init_Reload()
    {
        m_cGem_Ctrl.Init_Reload();
        m_cSwordUpgrade_Ctrl.Init_Reload();
        m_cSwordView_Ctrl.Init_Reload();
    }

    // Update is called once per frame
    public void Update ()
    {
        // The title, sword view, PvP and boss 2 states get no per-frame input here.
        switch (DataManager.m_nGameState)
        {
            case DataManager.GAME_STATE.SWORD_UPGRADE:
                m_cSwordUpgrade_Ctrl.UpdateInput();
                break;
            case DataManager.GAME_STATE.GEM_UPGRADE:
                m_cGem_Ctrl.UpdateInput();
                break;

            case DataManager.GAME_STATE.HUNT:
                m_cHunt_Ctrl.Update_Auto_Skill();
                m_cHunt_Ctrl.UpdateInput();
                break;

            case DataManager.GAME_STATE.BOSS_1:
                m_cBoss_Ctrl_1.UpdateInput();
                break;
            case DataManager.GAME_STATE.BOSS_3:
                m_cBoss_Ctrl_3.UpdateInput();
                break;
            case DataManager.GAME_STATE.BOSS_4:
                m_cBoss_Ctrl_4.UpdateInput();
                break;
            case DataManager.GAME_STATE.BOSS_5:
                m_cBoss_Ctrl_5.UpdateInput();
                break;
        }
        
        // These calls sit outside the switch, so the sword upgrade and gem auto skills keep
        // running while the player is in any other state.
        m_cSwordUpgrade_Ctrl.Update_Auto_Skill();
        m_cGem_Ctrl.Update_Auto_Skill();
    }

    public void Req_Activate_Title()
    {
        // Deactivate_Ctrl reads the current state, so it must run before the state is overwritten
        // below.
        Deactivate_Ctrl();

        m_cTitle_Ctrl.Req_Activate_Ctrl();
        DataManager.m_nGameState = DataManager.GAME_STATE.TITLE;
    }

    public void Req_Activate_Sword_Upgrade()
    {
        Deactivate_Ctrl();

        m_cSwordUpgrade_Ctrl.Req_Activate_Ctrl();
        DataManager.m_nGameState = DataManager.GAME_STATE.SWORD_UPGRADE;
    }

    public void Req_Activate_Sword_View()
    {
        Deactivate_Ctrl();

        m_cSwordView_Ctrl.Req_Activate_Ctrl();
        DataManager.m_nGameState = DataManager.GAME_STATE.SWORD_VIEW;
    }

    public void Req_Activate_Gem_Upgrade()
    {
        Deactivate_Ctrl();

        m_cGem_Ctrl.Req_Activate_Ctrl();
        DataManager.m_nGameState = DataManager.GAME_STATE.GEM_UPGRADE;
    }

    public void Req_Activate_PvP()
    {
        Deactivate_Ctrl();

        m_cPvP_Ctrl.Req_Activate_Ctrl(false);
        DataManager.m_nGameState = DataManager.GAME_STATE.PVP;
    }

    public void Req_Activate_Hunt(int StageNum)
    {
        Deactivate_Ctrl();

        m_cHunt_Ctrl.Req_Activate_Ctrl(StageNum);
        DataManager.m_nGameState = DataManager.GAME_STATE.HUNT;
    }

    public void Req_Activate_Boss(int StageNum)
    {
        Deactivate_Ctrl();
        // StageNum is zero-based: 0 gives BOSS_1 and 2 gives BOSS_3. Stage 1 reuses the PvP
        // controller with true and leaves the boss stage hidden. Any other value still deactivates
        // the current controller but activates nothing and keeps the old state.
        switch (StageNum)
        {
            case 0:
                m_cBoss_Ctrl_1.Req_Activate_Ctrl();
                DataManager.m_nGameState = DataManager.GAME_STATE.BOSS_1;
                m_objBossStage.SetActive(true);
                break;
            case 1:
                m_cPvP_Ctrl.Req_Activate_Ctrl(true);
                DataManager.m_nGameState = DataManager.GAME_STATE.BOSS_2;
                break;
            case 2:
                m_cBoss_Ctrl_3.Req_Activate_Ctrl();
                DataManager.m_nGameState = DataManager.GAME_STATE.BOSS_3;
                m_objBossStage.SetActive(true);
                break;
            case 3:
                m_cBoss_Ctrl_4.Req_Activate_Ctrl();
                DataManager.m_nGameState = DataManager.GAME_STATE.BOSS_4;
                m_objBossStage.SetActive(true);
                break;
            case 4:
                m_cBoss_Ctrl_5.Req_Activate_Ctrl();
                DataManager.m_nGameState = DataManager.GAME_STATE.BOSS_5;
                m_objBossStage.SetActive(true);
                break;
        }       
    }

    private void Deactivate_Ctrl()
    {
        // Only the controller for the current state is told to stop. A state with no case here
        // does nothing.
        switch (DataManager.m_nGameState)
        {
            case DataManager.GAME_STATE.TITLE:
                m_cTitle_Ctrl.Req_Deactivate_Ctrl();
                break;
            case DataManager.GAME_STATE.SWORD_VIEW:
                m_cSwordView_Ctrl.Req_Deactivate_Ctrl();
                break;
            case DataManager.GAME_STATE.SWORD_UPGRADE:
                m_cSwordUpgrade_Ctrl.Req_Deactivate_Ctrl();
                break;
            case DataManager.GAME_STATE.GEM_UPGRADE:
                m_cGem_Ctrl.Req_Deactivate_Ctrl();
                break;
            case DataManager.GAME_STATE.PVP:
            // PvP and boss 2 share the PvP controller, so both states leave through it.
            case DataManager.GAME_STATE.BOSS_2:
                m_cPvP_Ctrl.Req_Deactivate_Ctrl();
                break;
            case DataManager.GAME_STATE.HUNT:
                m_cHunt_Ctrl.Req_Deactivate_Ctrl();
                break;
            case DataManager.GAME_STATE.BOSS_1:
            case DataManager.GAME_STATE.BOSS_3:
            case DataManager.GAME_STATE.BOSS_4:
            case DataManager.GAME_STATE.BOSS_5:
                // All four boss controllers are stopped whichever boss was running, so this path
                // does not need to know which one was active.
                m_cBoss_Ctrl_1.Req_Deactivate_Ctrl();
                m_cBoss_Ctrl_3.Req_Deactivate_Ctrl();
                m_cBoss_Ctrl_4.Req_Deactivate_Ctrl();
                m_cBoss_Ctrl_5.Req_Deactivate_Ctrl();
                m_objBossStage.SetActive(false);
                break;
        }        
    }
}
