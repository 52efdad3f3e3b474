/*
 * Drives the boss-battle overlay. Req_Activate_Ctrl stores the boss index, shows that boss's rule
 * box and keeps the main button off. Evt_Btn_Rule_OK then starts the matching boss controller and
 * the boss music. Req_Stage_Over shows the result window with the gold and abrasive counts. The
 * quit-confirmation and result windows set the shared DataManager.m_bStopAttack flag, and
 * Evt_Btn_StageClose_OK ends the run: on a clear it sets the boss cooldown, and in every case it
 * opens sword upgrade and saves.
 */
using UnityEngine;

public class BossGUI_Ctrl : MonoBehaviour
{
    [Header("Reperence Class")]
    public GUIManager       m_cGUIManager;
    public Boss_Ctrl_1      m_cBossCtrl_1;
    public Boss_Ctrl_3      m_cBossCtrl_3;
    public Boss_Ctrl_4      m_cBossCtrl_4;
    public Boss_Ctrl_5      m_cBossCtrl_5;
    public Sound_Manager    m_cSoundManager;

    [Header("Object")]
    public GameObject       m_objWnd_StageClear;
    public GameObject       m_objWnd_StageClose;

    public GameObject       m_objMsg_Rule;
    public GameObject       m_objtex_Win;
    public GameObject       m_objtex_Lose;

    [Header("GUI")]
    public UIButton         m_BtnMain;
    public UILabel          m_LbGoldCnt;
    public UILabel          m_LbAbrasiveCnt;
    public UILabel          m_LbRule;

    [Header("Language Label")]
    public UILabel          m_LbMsgQuit;
    public UILabel          m_LbBattleEnd;
    public UILabel          m_LbBtnOK;
    public UILabel          m_LbBtnNo;
    public UILabel          m_LbBtnDone;
    public UILabel          m_LbBtnClose;
    public UILabel          m_LbBtnQuit;
    public UILabel          m_LbStamina;

    /// <summary>
    /// Boss index compared against Enum.BOSS_IDX values. Req_Activate_Ctrl and Req_Stage_Over set
    /// it, and the rule text, boss start and cooldown all read it.
    /// </summary>
    private    int          m_nBossNum;
    /// <summary>
    /// Reset to false on activation and set only by Req_Stage_Over, so the cooldown and clear
    /// report in Evt_Btn_StageClose_OK run only after a reported win.
    /// </summary>
    private    bool         m_bClear;

    /// <summary>
    /// Labels are filled before the object is hidden, so the texts are ready when Req_Activate_Ctrl
    /// shows the overlay.
    /// </summary>
    public void Initialize()
    {
        Init_Language();
        gameObject.SetActive(false);  
    }

    public void Init_Language()
    {
        m_LbMsgQuit.text    = Language_Data.Req_Get_Language_GUI("ID_WND_BATTLE_QUIT");
        m_LbBattleEnd.text  = Language_Data.Req_Get_Language_GUI("ID_BATTLE_END");
        // The quit button and the battle-end message share one text key.
        m_LbBtnQuit.text    = Language_Data.Req_Get_Language_GUI("ID_BATTLE_END");

        m_LbBtnOK.text      = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
        m_LbBtnNo.text      = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_NO");
        m_LbBtnDone.text    = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
        m_LbBtnClose.text   = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_QUIT");
        m_LbStamina.text    = Language_Data.Req_Get_Language_GUI("ID_VIEW_STAMINA");
    }

    public void Req_Activate_Ctrl(int nBossIDX)
    {
        m_nBossNum                  = nBossIDX;
        m_bClear                    = false;
        // The main button stays disabled until Evt_Btn_Rule_OK, so the back key cannot open the
        // quit window while the rule box is up.
        m_BtnMain.isEnabled         = false;
        m_objWnd_StageClear.SetActive(false);
        m_objWnd_StageClose.SetActive(false);

        // Clears any attack stop left over from an earlier stage's result or quit window.
        DataManager.m_bStopAttack   = false;
        Activate_RuleMsgBox();
        gameObject.SetActive(true);

        // Music stops here and the boss track starts only once the rules are confirmed.
        m_cSoundManager.Req_Stop_Music();
    }
    
    public void Req_Deactivate_Ctrl()
    {
        Deactivate_Ctrl();
    }

    public void Req_Stage_Over(int GoldCnt, int AbrasiveCnt, int nBossIDX, bool bClear)
    {
        m_nBossNum              = nBossIDX;
        m_bClear                = bClear;
        m_LbGoldCnt.text        = Language_Data.Req_Get_Language_GUI("ID_GOT_GOLD") + ": " + GoldCnt.ToString();
        m_LbAbrasiveCnt.text    = Language_Data.Req_Get_Language_GUI("ID_GOT_ABRASIVE") + ": " + AbrasiveCnt.ToString();

        // Attacks halt while the result window is shown; disabling the main button also keeps
        // Req_BackKey from taking its quit branch.
        DataManager.m_bStopAttack   = true;
        m_objWnd_StageClear.SetActive(true);
        m_objWnd_StageClose.SetActive(false);
        m_BtnMain.isEnabled         = false;
        
        // Exactly one of the win and lose banners is visible, chosen by bClear.
        if (m_bClear)
        {
            m_objtex_Win.SetActive(true);
            m_objtex_Lose.SetActive(false);
        }
        else
        {
            m_objtex_Win.SetActive(false);
            m_objtex_Lose.SetActive(true);
        }
    }

    public void Req_Boss_End()
    {
        // Only the quit-confirmation window is closed; the result window keeps whatever state it
        // had.
        m_objWnd_StageClose.SetActive(false);
        m_BtnMain.isEnabled = false;
    }

    /// <summary>
    /// With no window open and the main button enabled, back opens the quit confirmation. On the
    /// quit window it acts as No, and on the result window as OK. The quit window is checked first,
    /// though Evt_Btn_Close and Req_Stage_Over each hide the other window.
    /// </summary>
    public void Req_BackKey()
    {
        if (m_objWnd_StageClose.active == false && m_objWnd_StageClear.active == false && m_BtnMain.isEnabled == true)
        {
            Evt_Btn_Close();
        }
        else if (m_objWnd_StageClose.active == true)
        {
            Evt_Btn_StageClose_No();
        }
        else if (m_objWnd_StageClear.active == true)
        {
            Evt_Btn_StageClose_OK();
        }
    }

    public void Evt_Btn_Rule_OK()
    {
        // Indices 1, 3, 4 and 5 each have a controller. For any other index no boss starts, but
        // the rule box still closes and the main button is enabled.
        switch (m_nBossNum)
        {
            case (int)Enum.BOSS_IDX.BOSS_1:
                m_cBossCtrl_1.Req_Start_Boss();
                break;
            case (int)Enum.BOSS_IDX.BOSS_3:
                m_cBossCtrl_3.Req_Start_Boss();
                break;
            case (int)Enum.BOSS_IDX.BOSS_4:
                m_cBossCtrl_4.Req_Start_Boss();
                break;
            case (int)Enum.BOSS_IDX.BOSS_5:
                m_cBossCtrl_5.Req_Start_Boss();
                break;
        }

        m_objMsg_Rule.SetActive(false);
        m_BtnMain.isEnabled = true;

        m_cSoundManager.Req_Play_Sound(Enum.SOUND.BUTTON);
        m_cSoundManager.Req_Play_Music(Enum.MUSIC.BOSS);
    }

    public void Evt_Btn_Close()
    {
        // Halts attacks while the player decides; Evt_Btn_StageClose_No sets the flag back to
        // false.
        DataManager.m_bStopAttack = true;
        m_objWnd_StageClose.SetActive(true);
        m_objWnd_StageClear.SetActive(false);
        m_cSoundManager.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    public void Evt_Btn_StageClose_No()
    {
        DataManager.m_bStopAttack   = false;
        m_objWnd_StageClose.SetActive(false);
        m_cSoundManager.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    /// <summary>
    /// Reached from the result window's button or the back key. Only a cleared run sets the boss
    /// cooldown and reports the clear, and SaveData_All runs last so the cooldown is saved.
    /// </summary>
    public void Evt_Btn_StageClose_OK()
    {
        if (m_bClear == true)
        {
            DataManager.Set_Boss_CoolTime(m_nBossNum);
            AdbrixManager.Instance.Report_Clear_Boss(m_nBossNum);
        }

        m_cGUIManager.Req_Activate_Sword_Upgrade();
        m_cSoundManager.Req_Play_Sound(Enum.SOUND.BUTTON);

        SaveManager.SaveData_All();        
    }

    /// <summary>
    /// Picks the help text for the stored boss index. Other indices leave the previous text in the
    /// label but still show the box.
    /// </summary>
    private void Activate_RuleMsgBox()
    {
        switch (m_nBossNum)
        {
            case (int)Enum.BOSS_IDX.BOSS_1:
                m_LbRule.text = Language_Data.Req_Get_Language_GUI("ID_BOSS_HELP_1");
                break;
            case (int)Enum.BOSS_IDX.BOSS_3:
                m_LbRule.text = Language_Data.Req_Get_Language_GUI("ID_BOSS_HELP_3");
                break;
            case (int)Enum.BOSS_IDX.BOSS_4:
                m_LbRule.text = Language_Data.Req_Get_Language_GUI("ID_BOSS_HELP_4");
                break;
            case (int)Enum.BOSS_IDX.BOSS_5:
                m_LbRule.text = Language_Data.Req_Get_Language_GUI("ID_BOSS_HELP_5");
                break;
        }
        m_objMsg_Rule.SetActive(true);
    }

    private void Deactivate_Ctrl()
    {
        gameObject.SetActive(false);
    }
}
