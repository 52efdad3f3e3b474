/*
 * Drives one boss-stage entry in the stage-select list. Initialize stores the table index, fills
 * the gold and abresive amounts from Table_Data.m_lstBossStage, loads both background textures and
 * sets the localized text. From then on, OnGUI runs Check_UnLock on every GUI event. That check
 * either hands off to Update_CoolTime for an unlocked stage or forces the locked look. ENABLE
 * reports the result of the latest check, and both backgrounds stay hidden after Initialize until
 * the first OnGUI pass picks one.
 */
using UnityEngine;

public class Boss_ScrollItem : MonoBehaviour
{
    [Header("Reperence Class")]
    public StageSelcte_Wnd m_cStageSelcte_Wnd;
  
    [Header("GUI")]
    public UILabel m_lbBossName;
    public UILabel m_lbGold;
    public UILabel m_lbAbresive;
    public UILabel m_lbCoolTime;
    public UILabel m_lbReward;

    public UITexture m_texBack_Enable;
    public UITexture m_texBack_Disable;

    [Header("Language Label")]
    public UILabel m_lbEnable;
    public UILabel m_lbDisable;
    

    int m_nIDX;
    public int IDX { get { return m_nIDX; } }

    bool m_bEnable;
    public bool ENABLE { get { return m_bEnable; } }


    /// <summary>
    /// IDX is used directly as an index into Table_Data.m_lstBossStage and the boss language list,
    /// so it must be in range for both. The entry starts disabled until the next check.
    /// </summary>
    public void Initialize(int IDX)
    {
        m_nIDX = IDX;
        m_bEnable = false;

        Set_GUI();
        Init_Language();

        m_texBack_Enable.gameObject.SetActive(false);
        m_texBack_Disable.gameObject.SetActive(false);
    }

    public void Init_Language()
    {
        m_lbReward.text = Language_Data.Req_Get_Language_GUI("ID_TUTORIAL_REWARD");
        m_lbEnable.text = Language_Data.Req_Get_Language_GUI("ID_ENTER_ENABLE");
        m_lbDisable.text = Language_Data.Req_Get_Language_GUI("ID_ENTER_DISABLE");

        m_lbBossName.text = Language_Data.Req_Get_Language_Name(m_nIDX, ref Language_Data.m_lstLanguageBoss);
    }


    /// <summary>
    /// Unity can call OnGUI several times per frame, so ENABLE and the visuals follow the unlock
    /// and cooldown state without any outside refresh.
    /// </summary>
    void OnGUI()
    {
        Check_UnLock();
    }

    /// <summary>
    /// A positive remaining time disables the entry and shows the timer. Zero or less enables it
    /// and hides the timer, though the label text is still rewritten.
    /// </summary>
    void Update_CoolTime()
    {
        int nCoolTime = DataManager.Get_Boss_CoolTime(m_nIDX);
        if (nCoolTime > 0) 
        { 
            m_bEnable = false; 
            m_texBack_Enable.gameObject.SetActive(false);
            m_texBack_Disable.gameObject.SetActive(true);
            m_lbCoolTime.gameObject.SetActive(true);
        }
        else 
        { 
            m_bEnable = true; 
            m_texBack_Enable.gameObject.SetActive(true);
            m_texBack_Disable.gameObject.SetActive(false);
            m_lbCoolTime.gameObject.SetActive(false);
        }

        // For example, 125 seconds gives 125 / 60 = 2 and 125 % 60 = 5, which is shown as 02:05.
        string sMin = (nCoolTime / 60).ToString("00");
        string sSec = (nCoolTime % 60).ToString("00");

        m_lbCoolTime.text = Language_Data.Req_Get_Language_GUI("ID_COOLTIME") + " " + sMin + ":" + sSec;
    }

    void Set_GUI()
    {
        // The "#,###" format groups thousands, so 1500000 becomes 1,500,000, and a value of 0
        // yields an empty string.
        m_lbGold.text       = string.Format("{0:#,###}", Table_Data.m_lstBossStage[m_nIDX].nGold);
        m_lbAbresive.text   = string.Format("{0:#,###}", Table_Data.m_lstBossStage[m_nIDX].nAbresive);
        
        Load_BackImage();
    }
    void Load_BackImage()
    {
        // Image names are numbered from 1, so index 0 loads Boss_1 and Boss_Lock_1.
        int nBossStageIDX = m_nIDX + 1;
        m_texBack_Enable.mainTexture  = Resources.Load<Texture>("Image/GUI/Main_GUI/Page/StageSelect/Boss_" + nBossStageIDX); 
        m_texBack_Disable.mainTexture = Resources.Load<Texture>("Image/GUI/Main_GUI/Page/StageSelect/Boss_Lock_" + nBossStageIDX);
    }
    void Check_UnLock()
    {
        // Indices up to and including DataManager.UnLock.BossIDX count as unlocked. With BossIDX
        // 2, indices 0 to 2 run the cooldown check, while index 3 shows the lock background with
        // no timer.
        if (m_nIDX <= DataManager.UnLock.BossIDX) { Update_CoolTime(); }
        else
        {
            m_bEnable = false;
            m_texBack_Enable.gameObject.SetActive(false);
            m_texBack_Disable.gameObject.SetActive(true);
            m_lbCoolTime.gameObject.SetActive(false);
        }
    }
}
