/*
 * Runs the hunt-mode HUD panel. Initialize caches the rest position of the stamina widget, fills
 * the localised labels and hides the panel. Req_Activate_Ctrl resets the per-run state and shows
 * it. The buttons forward combo and attack-all requests to Hunt_Ctrl, and the quit-confirm and
 * stage-over windows set DataManager.m_bStopAttack and the auto-hunt buff flag. Stage over shows
 * the results and closes itself after 5 s through Invoke, which returns to sword upgrade and
 * saves. The stamina shake is a timed InvokeRepeating sequence that Deactivate_Ctrl or a later
 * stage close cancels.
 */
using UnityEngine;

public class HuntGUI_Ctrl : MonoBehaviour {

    [Header("Reperence Class")]
    public  GUIManager m_cGUIManager;
    public Hunt_Ctrl m_cHuntCtrl;
    [Header("Object")]
    public GameObject m_objHP_Org;
    public GameObject m_objWnd_StageOver;
    public GameObject m_objWnd_StageClose;
    public GameObject m_objMsg_Rule;
    public GameObject m_objMsg_BtnDone;
    public GameObject m_objStamina;
    public GameObject m_objStaminaEffect;
    [Header("GUI")]
    public UIButton m_BtnMain;
    public UIButton m_BtnComboAttack;
    public UIButton m_BtnAttackAll;
    public UILabel m_LbLastStageNum;
    public UILabel m_LbHuntCnt;
    public UILabel m_LbGoldCnt;
    public UILabel m_LbAbrasiveCnt;
    public UILabel m_LbTime;
    public UILabel m_LbAttackAll_Cnt;
    [Header("Language Label")]
    public UILabel m_LbMsgQuit;
    public UILabel m_LbBattleEnd;
    public UILabel m_LbDragScript;
    public UILabel m_LbRangeScript;
    public UILabel m_LbBtnOK;
    public UILabel m_LbBtnNo;
    public UILabel m_LbBtnDone;
    public UILabel m_LbBtnClose;
    public UILabel m_LbBtnQuit;
    public UILabel m_LbStamina;
    public UILabel m_LbAttackAll;

    /// <summary>
    /// Remaining attack-all uses for the current run.
    /// </summary>
    int m_nAttackAll_Cnt = 0;
    /// <summary>
    /// Remaining shake ticks; the effect stops once this drops below 0.
    /// </summary>
    int m_nShakeCnt = 0;
    /// <summary>
    /// Rest position of the stamina widget, which the shake offsets from and returns to.
    /// </summary>
    Vector3 m_vecStaminaPos;


    public void Initialize()
    {
        m_nShakeCnt = 0;
        m_objStaminaEffect.SetActive(false);
        // Cached here while the widget is at rest, so the shake always returns to this position.
        m_vecStaminaPos = m_objStamina.transform.localPosition;

        m_objMsg_Rule.SetActive(false);
        m_objHP_Org.SetActive(false);

        Init_Language();

        this.gameObject.SetActive(false);
    }

    public void Init_Language()
    {
        // GUI Language
        m_LbDragScript.text = Language_Data.Req_Get_Language_GUI("ID_HUNT_DRAG_SCRIPT");
        m_LbRangeScript.text = Language_Data.Req_Get_Language_GUI("ID_HUNT_RANGE_SCRIPT");
        m_LbMsgQuit.text = Language_Data.Req_Get_Language_GUI("ID_WND_BATTLE_QUIT");
        m_LbBattleEnd.text = Language_Data.Req_Get_Language_GUI("ID_BATTLE_END");
        m_LbBtnQuit.text = Language_Data.Req_Get_Language_GUI("ID_BATTLE_END");
        m_LbBtnOK.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
        m_LbBtnNo.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_NO");
        m_LbBtnDone.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
        m_LbBtnClose.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_QUIT");
        m_LbStamina.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_STAMINA");
        m_LbAttackAll.text = Language_Data.Req_Get_Language_GUI("ID_ATTACK_ALL");
    }

    void Init_AttackAll_Cnt()
    {
        // Three attack-all uses if the add-on is purchased, otherwise one. The count is reset on
        // every activation.
        if(AddOnDataManager.ATTACK_ALL.bPurchased)
        {
            m_nAttackAll_Cnt = 3;
        }
        else
        {
            m_nAttackAll_Cnt = 1;
        }

        Enable_Attack_All_Btn(true);
    }

    public void Req_Activate_Ctrl()
    {
        Init_AttackAll_Cnt();
	    m_nShakeCnt = 0;
        m_objStaminaEffect.SetActive(false);

        m_objWnd_StageOver.SetActive(false);
        m_objWnd_StageClose.SetActive(false);

        m_BtnMain.isEnabled = true;
        m_BtnComboAttack.isEnabled = true;
        m_BtnAttackAll.isEnabled = true;

        DataManager.m_bStopAttack = false;

        // Restarts the auto-hunt countdown from the skill's configured duration.
        DataManager.Cool_Time.nAuto_Hunt_Sec = DataManager.Skill_Increase_Value.nAuto_Hunt_Time;
        this.gameObject.SetActive(true);

     
    }

    public void Req_Deactivate_Ctrl()
    {
        Deactivate_Ctrl();
    }

    public void Req_Stage_Over(int HuntCnt, int GoldCnt, int AbrasiveCnt, float time)
    {
        m_LbLastStageNum.text = Language_Data.Req_Get_Language_GUI("ID_STAGE_OVER") + ": " + (DataManager.m_nHunt_StageNum+1).ToString();
        m_LbHuntCnt.text = Language_Data.Req_Get_Language_GUI("ID_HUNTED_ENEMY") + ": " + HuntCnt.ToString();
        m_LbGoldCnt.text = Language_Data.Req_Get_Language_GUI("ID_GOT_GOLD") + ": " + GoldCnt.ToString();
        m_LbAbrasiveCnt.text = Language_Data.Req_Get_Language_GUI("ID_GOT_ABRASIVE") + ": " + AbrasiveCnt.ToString();
        m_LbTime.text = Language_Data.Req_Get_Language_GUI("ID_HUNT_TIME") + ": " + time.ToString("N1") + "sec";

        m_BtnMain.isEnabled = false;
        m_BtnComboAttack.isEnabled = false;
        m_BtnAttackAll.isEnabled = false;

        DataManager.m_bStopAttack = true;

        m_objWnd_StageOver.SetActive(true);
        m_objWnd_StageClose.SetActive(false);
        DataManager.Skill_Buff_State.bAuto_Hunt_Buff = false;

       
        // Closes the result window after 5 s unless the player presses OK first.
        // Evt_Btn_StageClose_OK calls CancelInvoke, so a manual close cancels this pending call.
        Invoke("Invoke_Auto_Close", 5.0f);

        // Reports the cleared stage, using the same one-based number as the label.
        AdbrixManager.Instance.Report_Clear_Stage(DataManager.m_nHunt_StageNum + 1);
    }


    public void Req_BackKey()
    {
        // With no window open, Back opens the quit confirmation. With the confirmation open, Back
        // cancels it, and with the result window open, Back acts as OK. Open windows are checked
        // after the both-closed case.
        if (m_objWnd_StageClose.active == false && m_objWnd_StageOver.active == false)
        {
            Evt_Btn_StageClose();
        }
        else if (m_objWnd_StageClose.active == true)
        {
            Evt_Btn_StageClose_No();
        }
        else if (m_objWnd_StageOver.active == true)
        {
            Evt_Btn_StageClose_OK();
        }
    }


    public void Req_Stamina_Effect()
    {
        // Six plus the final tick at -1 gives 7 ticks. Cancelling first restarts the shake on
        // repeated hits instead of stacking timers.
        m_nShakeCnt = 6;
        m_objStaminaEffect.SetActive(false);
        CancelInvoke("Invoke_Sword_Stamina_Effect");
        InvokeRepeating("Invoke_Sword_Stamina_Effect", 0.0f, 0.03f);
    }

    public void Req_Enable_Attack_All()
    {
        Enable_Attack_All_Btn(true);
    }

    public void Evt_Enemy_Dead()
    {
        if(m_objMsg_Rule.active == true)
        {
            // Reveals the Done button on the rule message only after an enemy dies while that
            // message is open.
            m_objMsg_BtnDone.SetActive(true);
        }
    }

    public void Evt_Btn_StageClose()
    {
        m_objWnd_StageClose.SetActive(true);
        // Stops attacks and the auto-hunt buff while the quit confirmation is open; choosing No
        // restores both.
        DataManager.m_bStopAttack = true;
        DataManager.Skill_Buff_State.bAuto_Hunt_Buff = false;

        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    public void Evt_Btn_StageClose_No()
    {
        m_objWnd_StageClose.SetActive(false);
        DataManager.m_bStopAttack = false;
        DataManager.Skill_Buff_State.bAuto_Hunt_Buff = true;

        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    public void Evt_Btn_StageClose_OK()
    {
        // Cancels the pending auto-close and any running shake before the state switches to sword
        // upgrade.
        CancelInvoke();
        m_cGUIManager.Req_Activate_Sword_Upgrade();
        DataManager.Skill_Buff_State.bAuto_Hunt_Buff = true;
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);

        SaveManager.SaveData_All();
    }

    public void Evt_Btn_Rule_OK()
    {
        m_BtnMain.isEnabled = true;
        m_BtnComboAttack.isEnabled = true;
        m_BtnAttackAll.isEnabled = true;

        m_objMsg_Rule.SetActive(false);
    }

    public void Evt_Btn_ComboAttack_Press()
    {
        m_cHuntCtrl.Req_Combo_Attack(true);
    }

    public void Evt_Btn_ComboAttack_Release()
    {
        m_cHuntCtrl.Req_Combo_Attack(false);
    }

    public void Evt_Btn_Attack_All()
    {
        // Ignored once no uses remain. The button is disabled after each use until
        // Req_Enable_Attack_All re-enables it.
        if (m_nAttackAll_Cnt <= 0)
            return;

        m_nAttackAll_Cnt--;
        Enable_Attack_All_Btn(false);
        m_cHuntCtrl.Req_Attack_All();
    }

    private void Deactivate_Ctrl()
    {
        m_nShakeCnt = 0;
        m_objStaminaEffect.SetActive(false);

        CancelInvoke();
        this.gameObject.SetActive(false);
    }

    void Enable_Attack_All_Btn(bool bEnable)
    {
        // Always updates the "x" count label. A count of 0 forces the button off whatever bEnable
        // says.
        m_LbAttackAll_Cnt.text = "x" + m_nAttackAll_Cnt.ToString();

        if (m_nAttackAll_Cnt <= 0)
        {
            m_BtnAttackAll.isEnabled = false;
            return;
        }

        m_BtnAttackAll.isEnabled = bEnable;
    }

    private void Invoke_Auto_Close()
    {
        Evt_Btn_StageClose_OK();
    }

    private void Invoke_Sword_Stamina_Effect()
    {
        // Outside HUNT a tick changes nothing and the counter does not advance.
        if(DataManager.m_nGameState == DataManager.GAME_STATE.HUNT)
        {
            if (m_nShakeCnt < 0)
            {
                m_objStaminaEffect.SetActive(false);
                CancelInvoke("Invoke_Sword_Stamina_Effect");
                return;
            }

            Vector3 vecStaminaPos = new Vector3();
            // Counter 6→3→0 gives rest, 5→2 gives +3.03/+3.01, and 4→1 gives −3.03/−3.01 with the
            // effect shown. The sequence is rest, up, down, rest, up, down, rest, so it ends at
            // rest.
            int nShakeNum = m_nShakeCnt % 3;

            if (nShakeNum == 0)
            {
                vecStaminaPos = m_vecStaminaPos;
                m_objStaminaEffect.SetActive(false);
            }
            else if (nShakeNum == 1)
            {
                m_objStaminaEffect.SetActive(true);
                vecStaminaPos = new Vector3(m_vecStaminaPos.x - 3.03f, m_vecStaminaPos.y - 3.01f, m_vecStaminaPos.z);
            }
            else if (nShakeNum == 2)
            {
                m_objStaminaEffect.SetActive(false);
                vecStaminaPos = new Vector3(m_vecStaminaPos.x + 3.03f, m_vecStaminaPos.y + 3.01f, m_vecStaminaPos.z);
            }

            m_objStamina.transform.localPosition = vecStaminaPos;
            m_nShakeCnt--;
        }
        
    }
}
