/*
 * Runs a one-on-one duel on a horizontal line between a player fighter and an AI-driven enemy
 * fighter, and pans the camera to follow the player. Initialize prepares both fighters and hides
 * the object; Req_Activate_Ctrl resets positions and shows it; Req_Start_AI starts two
 * self-rescheduling Invoke loops that choose enemy moves and attacks. Player input and the AI both
 * pass through request methods that store the action and either forward it to the fighter or start
 * a repeating movement tick that enforces distance and bounds. Attack events check range, then
 * Check_Victory reads HP from PVPDataManager, cancels every pending Invoke and shows the result
 * after two seconds.
 */
using UnityEngine;

public class PVP_Ctrl : MonoBehaviour
{
    [Header("Reperence Class")]
    // Camera
    public Camera m_MainCamera;
    public PVPGUI_Ctrl m_cPVPGUI_Ctrl;
    [Header("Object")]
    public Player_Object m_cPlayer_Object;
    public Player_Object m_cEnemy_Object;
    // cloud
    public Animator[] m_arrCloudAni;
    // AutoDelay
    private const float AUTO_ATTACK = 0.01f;
    private const float AUTO_MOVE = 0.01f;

    // Value
    private bool m_bBoss;

    /// <summary>
    /// Last requested action per fighter; the repeating move tick reads it on every call, so
    /// storing a new value redirects or stops movement that is already running.
    /// </summary>
    private Enum.ACTION m_nPlayerAction;
    private Enum.ACTION m_nEnemyAction;

    // Init
    public void Initialize()
    {
        m_nPlayerAction = Enum.ACTION.NONE;
        m_nEnemyAction = Enum.ACTION.NONE;

        m_cPlayer_Object.Initialize(Enum.MAN_KIND.PLAYER);
        m_cEnemy_Object.Initialize(Enum.MAN_KIND.ENEMY);

        foreach (Animator Ani in m_arrCloudAni)
        {
            // The integer overload returns 5, 6 or 7 (upper bound excluded), and the float cast
            // makes the division fractional, giving speeds of 0.5, 0.6 or 0.7; without the cast 6
            // / 10 would be 0.
            Ani.speed = (float)Random.RandomRange(5, 8) / 10;
        }

        // Starts hidden; only Req_Activate_Ctrl shows it again.
        gameObject.SetActive(false);
    }

    // PVP Invoke
    private void Init_PVP(bool bBoss)
    {
        // Chosen per fight and read later by PvP_Victory and PvP_Defeat to pick boss rewards or
        // the plain fight result.
        m_bBoss = bBoss;

        m_nPlayerAction = Enum.ACTION.NONE;
        m_nEnemyAction = Enum.ACTION.NONE;

        Vector3 v3Pos = m_cPlayer_Object.transform.localPosition;
        // Fighters start mirrored at -2.3 and 2.3, a gap of 4.6, which is outside the 3.9 attack
        // range, so someone must step forward before any hit lands; both also start inside the
        // ±3.4 back bounds.
        v3Pos.x = -2.3f;
        m_cPlayer_Object.transform.localPosition = v3Pos;

        Vector3 v3EnemyPos = m_cEnemy_Object.transform.localPosition;
        v3EnemyPos.x = 2.3f;
        m_cEnemy_Object.transform.localPosition = v3EnemyPos;
    }

    // UPDATE
    public void UpdateInput()
    {
        if (!gameObject.active)
        {
            return;
        }

        if (DataManager.m_bStopAttack)
        {
            return;
        }
    }

    // Invoke
    public void Req_Activate_Ctrl(bool bBoss)
    {
        // PVP 초기화
        Init_PVP(bBoss);

        // Positions are reset before the fighters are activated and before the object becomes
        // visible.
        m_cPlayer_Object.Req_Activate_Ctrl();
        m_cEnemy_Object.Req_Activate_Ctrl();

        // PVP 활성화
        gameObject.SetActive(true);
    }
    public void Req_Deactivate_Ctrl()
    {
        // Called without a name, this stops every pending Invoke here: AI loops, movement ticks
        // and the delayed victory or defeat call.
        CancelInvoke();

        m_cPlayer_Object.Req_Deactivate_Ctrl();
        m_cEnemy_Object.Req_Deactivate_Ctrl();
        // Same centred camera position Camera_Walk uses between -2.5 and 0.
        m_MainCamera.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
        gameObject.SetActive(false);
    }

    public void Req_PlayerAction(Enum.ACTION nAction)
    {
        // Cancelled before the stop check, so a new request always halts an earlier move, even
        // while attacks are stopped; this also keeps move ticks from stacking when moves are
        // requested repeatedly.
        CancelInvoke("Invoke_PlayerMoveAction");

        if (DataManager.m_bStopAttack)
        {
            return;
        }

        m_nPlayerAction = nAction;

        switch (m_nPlayerAction)
        {
            case Enum.ACTION.NONE :
                {
                    m_cPlayer_Object.Req_Action(Enum.ACTION.NONE);
                }
                break;
            case Enum.ACTION.ACT_MOVE_FORWARD :
            case Enum.ACTION.ACT_MOVE_BACKWARD :
                {
                    // About sixty ticks a second; each tick re-checks distance and bounds, so a
                    // held move stops on its own at a limit.
                    InvokeRepeating("Invoke_PlayerMoveAction", 0.0f, 0.0165f);
                }
                break;
            case Enum.ACTION.ACT_HEAVY_ATTACK:
            case Enum.ACTION.ACT_ATTACK:
            case Enum.ACTION.ACT_DEFENSE:
                {
                    m_cPlayer_Object.Req_Action(nAction);
                }
                break;
            default:
                break;
        }

        // 로그 전송
        GooglePlayManager.instance.SendToMessage(Enum.PACKETKIND.ACTION, nAction);

        DataManager.Update_GUI();
    }

    /// <summary>
    /// Returns true only when the enemy fighter accepts an attack or defense; moves, NONE and
    /// stopped attacks return false, and Invoke_AutoAttack uses this to choose its retry delay.
    /// </summary>
    public bool Req_EnermyAction(Enum.ACTION nAction)
    {
        bool bIsAccepted = false;

        CancelInvoke("Invoke_EnemyMoveAction");

        if (DataManager.m_bStopAttack)
        {
            return bIsAccepted;
        }

        m_nEnemyAction = nAction;

        switch (nAction)
        {
            case Enum.ACTION.NONE :
                {
                    m_cEnemy_Object.Req_Action(Enum.ACTION.NONE);
                } 
                break;

            case Enum.ACTION.ACT_MOVE_FORWARD:
            case Enum.ACTION.ACT_MOVE_BACKWARD:
                {
                    InvokeRepeating("Invoke_EnemyMoveAction", 0.0f, 0.0165f);
                }
                break;

            case Enum.ACTION.ACT_HEAVY_ATTACK:
            case Enum.ACTION.ACT_ATTACK:
            case Enum.ACTION.ACT_DEFENSE:
                {
                    bIsAccepted = m_cEnemy_Object.Req_Action(nAction);
                }
                break;
            default:
                break;
        }

        DataManager.Update_GUI();

        // Action Log
        LogManager.instance.Req_Report_Log("EnermyAction : " + nAction, Enum.LOG.PVP);
        return bIsAccepted;
    }

    public void Req_Start_AI()
    {
        // Both loops start at once and each reschedules itself, so they run until some
        // CancelInvoke clears them.
        Invoke("Invoke_AutoMove", 0.0f);
        Invoke("Invoke_AutoAttack", 0.0f);

        Sound_Manager.instance.Req_Play_Music(Enum.MUSIC.BOSS);
    }

    public void Req_Load_EnemySwordImage(int Level)
    {
        m_cEnemy_Object.Req_Load_EnemyImage(Level);
    }

    public void Evt_Attack(Enum.MAN_KIND nKind)
    {
        // Out of range nothing is checked; in range, a false answer from the defender's check puts
        // the attacker into ACT_DELAY. Check_Victory runs either way.
        if (Check_AttackDistance())
        {
            switch (nKind)
            {
                case Enum.MAN_KIND.PLAYER :
                    {
                        if(!m_cEnemy_Object.Req_Check_Attack())
                        {
                            m_cPlayer_Object.Req_Action(Enum.ACTION.ACT_DELAY);
                        }
                        
                    }
                    break;
                case Enum.MAN_KIND.ENEMY :
                    {
                        if(!m_cPlayer_Object.Req_Check_Attack())
                        {
                            m_cEnemy_Object.Req_Action(Enum.ACTION.ACT_DELAY);
                        }
                    }
                    break;
                default :
                    break;
            }
        }
        Check_Victory();
    }

    public void Evt_HevyAttack(Enum.MAN_KIND nKind)
    {
        // Uses the defender's heavy-attack check, otherwise the same flow as Evt_Attack.
        if(Check_HeavyAttackDistance())
        {
            switch (nKind)
            {
                case Enum.MAN_KIND.PLAYER :
                    {
                        if(!m_cEnemy_Object.Req_Check_HeavyAttack())
                        {
                            m_cPlayer_Object.Req_Action(Enum.ACTION.ACT_DELAY);
                        }
                    }
                    break;
                case Enum.MAN_KIND.ENEMY :
                    {
                        if(!m_cPlayer_Object.Req_Check_HeavyAttack())
                        {
                            m_cEnemy_Object.Req_Action(Enum.ACTION.ACT_DELAY);
                        }
                    }
                    break;
                default :
                    break;
            }
        }
        Check_Victory();
    }

    private bool Check_HeavyAttackDistance()
    {
        // Example: fighters at -2.3 and 2.3 give a gap of 4.6, so this returns false.
        float fGap_Distance = Mathf.Abs(m_cPlayer_Object.transform.localPosition.x - m_cEnemy_Object.transform.localPosition.x);
        if (fGap_Distance <= 3.9f)
        {
            return true;
        }
        return false;
    }

    private bool Check_AttackDistance()
    {
        float fGap_Distance = Mathf.Abs(m_cPlayer_Object.transform.localPosition.x - m_cEnemy_Object.transform.localPosition.x);
        if (fGap_Distance <= 3.9f)
        {
            return true;
        }
        return false;
    }

    private bool Check_ForwardDistance()
    {
        float fGap_Distance = Mathf.Abs(m_cPlayer_Object.transform.localPosition.x - m_cEnemy_Object.transform.localPosition.x);
        // Shared by both fighters: forward movement is refused once the gap drops below 3.0.
        // Example: player at -0.6, enemy at 2.3 gives 2.9, so the move tick switches to NONE.
        if (fGap_Distance < 3.0f)
        {
            return false;
        }
        return true;
    }

    private bool Check_BackBound_Player()
    {
        // Player may not retreat past -3.4; Check_BackBound_Enemy mirrors this at +3.4.
        if (m_cPlayer_Object.transform.localPosition.x <= -3.4f)
        {
            return false;
        }
        return true;
    }

    private bool Check_BackBound_Enemy()
    {
        if (m_cEnemy_Object.transform.localPosition.x >= 3.4f)
        {
            return false;
        }
        return true;
    }

    private void Camera_Walk()
    {
        // Example: player at -3.0 puts the camera at x -0.5; player at 1.0 puts it at 1.0; between
        // -2.5 and 0 it stays centred. Both edges give 0, so the camera never jumps.
        if (m_cPlayer_Object.transform.localPosition.x <= -2.5f)
        {
            float fValue = m_cPlayer_Object.transform.localPosition.x - -2.5f;
            m_MainCamera.transform.localPosition = new Vector3(fValue, 0, -10.0f);
        }
        else if (m_cPlayer_Object.transform.localPosition.x > 0.0f)
        {
            float fValue = m_cPlayer_Object.transform.localPosition.x;
            m_MainCamera.transform.localPosition = new Vector3(fValue, 0, -10.0f);
        }
        else
        {
            m_MainCamera.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
        }
    }

    void Check_Victory()
    {
        // Player HP is tested first, so if both reach zero the player loses.
        if (0 < PVPDataManager.m_nPlayerHP)
        {
            if (0 >= PVPDataManager.m_nEnemyHP)
            {
                // Stops the AI and movement ticks so neither side acts after the fight is decided;
                // HP below zero is clamped before the GUI refresh.
                CancelInvoke();
                PVPDataManager.m_nEnemyHP = 0;
                DataManager.Update_GUI();

                m_cPlayer_Object.Req_Action(Enum.ACTION.ACT_VICTORY);
                m_cEnemy_Object.Req_Action(Enum.ACTION.ACT_DEFEAT);

                m_cPVPGUI_Ctrl.Req_Fight_End();

                // Result handling waits two seconds, leaving time for the victory and defeat
                // actions.
                Invoke("Invoke_Victory", 2.0f);
            }
        }
        else
        {
            CancelInvoke();
            PVPDataManager.m_nPlayerHP = 0;
            DataManager.Update_GUI();

            m_cPlayer_Object.Req_Action(Enum.ACTION.ACT_DEFEAT);
            m_cEnemy_Object.Req_Action(Enum.ACTION.ACT_VICTORY);

            m_cPVPGUI_Ctrl.Req_Fight_End();

            Invoke("Invoke_Defeat", 2.0f);
        }
    }

    private void PvP_Victory()
    {
        CancelInvoke();

        if (m_bBoss)
        {
            // Boss rewards always come from entry 1 of the boss table, and the same values are
            // passed to the result screen below.
            DataManager.Update_GoldPoint(Table_Data.m_lstBossStage[1].nGold);
            DataManager.Update_AbrasivePoint(Table_Data.m_lstBossStage[1].nAbresive);
            DataManager.ReaderBoard.Readerboard_Boss++;

            // 두 번째 보스 Unlock.
            if (DataManager.UnLock.BossIDX < 2)
                DataManager.UnLock.BossIDX = 2;

            m_cPVPGUI_Ctrl.Req_Stage_Over(Table_Data.m_lstBossStage[1].nGold, Table_Data.m_lstBossStage[1].nAbresive, 1, true);
        }
        else
        {
            m_cPVPGUI_Ctrl.Req_Fight_Result(true);
            DataManager.ReaderBoard.Readerboard_PVP++;
        }
        DataManager.Update_GUI();
    }

    private void PvP_Defeat()
    {
        CancelInvoke();

        if (m_bBoss)
        {
            // A boss loss reports zero gold and zero abrasive.
            m_cPVPGUI_Ctrl.Req_Stage_Over(0, 0, 1, false);
        }
        else
        {
            m_cPVPGUI_Ctrl.Req_Fight_Result(false);
        }
        DataManager.Update_GUI();
    }

    private void Invoke_Victory()
    {
        PvP_Victory();
    }

    private void Invoke_Defeat()
    {
        PvP_Defeat();
    }

    private void Invoke_PlayerMoveAction()
    {
        // Any other stored action does nothing here, but the camera still updates.
        switch (m_nPlayerAction)
        {
            case Enum.ACTION.ACT_MOVE_FORWARD:
                {
                    if (Check_ForwardDistance())
                    {
                        m_cPlayer_Object.Req_Action(Enum.ACTION.ACT_MOVE_FORWARD);
                    }
                    else
                    {
                        m_cPlayer_Object.Req_Action(Enum.ACTION.NONE);
                    }
                }
                break;
            case Enum.ACTION.ACT_MOVE_BACKWARD:
                {
                    if (Check_BackBound_Player())
                    {
                        m_cPlayer_Object.Req_Action(Enum.ACTION.ACT_MOVE_BACKWARD);
                    }
                    else
                    {
                        m_cPlayer_Object.Req_Action(Enum.ACTION.NONE);
                    }
                }
                break;
            default :
                {
                }
                break;
        }
        Camera_Walk();
    }
    
    private void Invoke_EnemyMoveAction()
    {
        // Forward uses the same shared gap check as the player, so either fighter advancing can
        // stop the other's approach.
        switch (m_nEnemyAction)
        {
            case Enum.ACTION.ACT_MOVE_FORWARD:
                {
                    if (Check_ForwardDistance())
                    {
                        m_cEnemy_Object.Req_Action(Enum.ACTION.ACT_MOVE_FORWARD);
                    }
                    else
                    {
                        m_cEnemy_Object.Req_Action(Enum.ACTION.NONE);
                    }
                }
                break;
            case Enum.ACTION.ACT_MOVE_BACKWARD:
                {
                    if (Check_BackBound_Enemy())
                    {
                        m_cEnemy_Object.Req_Action(Enum.ACTION.ACT_MOVE_BACKWARD);
                    }
                    else
                    {
                        m_cEnemy_Object.Req_Action(Enum.ACTION.NONE);
                    }
                }
                break;
            default:
                {
                }
                break;
        }
        Camera_Walk();
    }

    // AI 동작
    private void Invoke_AutoMove()
    {
        int nRandomValue;

        // The integer overload yields 0 or 1, an even split. 0 prefers retreating unless at the
        // back bound; 1 prefers advancing unless within 3.0. Each call restarts the enemy move
        // tick.
        nRandomValue = Random.RandomRange(0, 2);

        if (nRandomValue == 0)
        {
            if (Check_BackBound_Enemy())
            {
                Req_EnermyAction(Enum.ACTION.ACT_MOVE_BACKWARD);
            }
            else
            {
                Req_EnermyAction(Enum.ACTION.ACT_MOVE_FORWARD);

            }
            // AI 조작 딜레이
            Invoke("Invoke_AutoMove", 0.3f);
        }
        else
        {
            if (Check_ForwardDistance())
            {
                Req_EnermyAction(Enum.ACTION.ACT_MOVE_FORWARD);
            }
            else
            {
                Req_EnermyAction(Enum.ACTION.ACT_MOVE_BACKWARD);
            }

            // AI 조작 딜레이
            Invoke("Invoke_AutoMove", 0.3f);
        }
    }

    // AI 동작
    private void Invoke_AutoAttack()
    {
        // Picks a weighted action only while in range; an accepted action sets a longer wait
        // before the next choice, while rejection or being out of range retries after 0.02
        // seconds.
        bool bIsAccepted;

        int nAction;

        if (Check_AttackDistance())
        {
            // 0-29 defends (30%), 30-79 attacks (50%), 80-99 heavy-attacks (20%); accepted actions
            // wait 0.3, 0.7 and 1.1 seconds respectively.
            nAction = Random.RandomRange(0, 100);
            if (nAction < 30)
            {
                // Any enemy request cancels the enemy move tick, so an attack attempt halts
                // movement until the next Invoke_AutoMove.
                bIsAccepted = Req_EnermyAction(Enum.ACTION.ACT_DEFENSE);
                if (bIsAccepted)
                {
                    // Cancelling first keeps only one Invoke_AutoMove pending, so defending pushes
                    // the next move back to 0.3 seconds from now.
                    CancelInvoke("Invoke_AutoMove");
                    Invoke("Invoke_AutoMove", 0.3f);

                    Invoke("Invoke_AutoAttack", 0.3f);
                    return;
                }
            }
            else if (30 <= nAction && nAction < 80)
            {
                bIsAccepted = Req_EnermyAction(Enum.ACTION.ACT_ATTACK);
                if (bIsAccepted)
                {
                    Invoke("Invoke_AutoAttack", 0.7f);
                    return;
                }
            }
            else if (80 <= nAction && nAction < 100)
            {
                bIsAccepted = Req_EnermyAction(Enum.ACTION.ACT_HEAVY_ATTACK);
                if (bIsAccepted)
                {
                    Invoke("Invoke_AutoAttack", 1.1f);
                    return;
                }
            }
        }
        Invoke("Invoke_AutoAttack", 0.02f);
    }
}
