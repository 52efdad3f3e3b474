/*
 * Keeps the HUD labels, sliders and buttons in step with the static game state held in DataManager
 * and PVPDataManager. Update runs every frame: in the sword upgrade state it drives the fever
 * gauge and its flashing, and in every state it moves the shown gold and abrasive counts one step
 * toward their real values. Req_Update_GUI is called on demand and refreshes only the panel that
 * matches the current game state. It then recomputes the per-frame step through Set_Point_Offset.
 * m_stPoint_Temp holds the counts currently on screen, and the two offset fields hold how far they
 * move each frame.
 */
using UnityEngine;

public class GUI_Update_Ctrl : MonoBehaviour {


    [Header("Main_GUI_Ctrl")]
    public UILabel m_LbGold_Point;
     public UILabel m_LbMineral_Point;

    [Header("SwordView_GUI_Ctrl")]
    public UILabel m_LbSword_Name;
    public UILabel m_LbSword_Level;
    public UILabel m_LbSword_Damage;
    public UILabel m_LbSword_Stamina;
    public UILabel m_LbSowrd_Critical_Dmg;
    public UILabel m_LbSowrd_Critical_Per;

    [Header("Sword_GUI_Ctrl")]
    public UISlider m_sdSword_EXP;
    public UISlider m_sdSword_Fever;
    public UILabel m_LbSword_Fever_Exp;
    public UILabel m_LbSword_EXP;
    public UILabel m_LbSword_Level_2;
    public UILabel m_LbSword_Dmg_Now;
    public UILabel m_LbSword_Stamina_Now;
    public UITexture m_texFeverBack;

    [Header("GemGUI_Ctrl")]
    public UILabel m_LbGem_Make_Count;
    public UILabel m_LbGem_Have_Count;
    public UILabel m_LbGem_Info;
    public UILabel m_LbDamage_Bonus;
    public UILabel m_LbCritical_Bonus;
    public UILabel m_LbRate_Bonus;
    public UIButton m_btnGemMake;

    [Header("Hunt_Ctrl")]
    public UILabel m_LbStage;
    public UILabel m_LbDamage;
    public UILabel m_LbStamina;
    public UISlider m_SdStamina;

    [Header("Boss_Ctrl")]
    public UISlider m_sdStamina;
    public UISlider m_sdBossHP;
    public UILabel m_LbBossHP;

	[Header("PvPGUI_Ctrl")]
	public UILabel m_lbPlayerHP;
    public UILabel m_lbEnemyHP;
    public UILabel m_lbPlayerDmg;
    public UILabel m_lbEnemyDmg;
	public UISlider m_sdPlayerHP;
    public UISlider m_sdEnemyHP;

    /// <summary>
    /// Time of the last fever colour toggle; it is compared with Time.time to pace the flashing.
    /// </summary>
    private float m_fFlashTime = 0.0f;

    /// <summary>
    /// Counts currently shown on screen, which trail DataManager.Point_Data while they roll toward
    /// it.
    /// </summary>
    private  DataManager.POINT_DATA m_stPoint_Temp = new DataManager.POINT_DATA();
    /// <summary>
    /// Amount added to the shown gold each frame; its sign gives the direction of the roll.
    /// </summary>
    private int m_nGold_Offset = 0;
    private int m_nAbrasive_Offset = 0;


    // Use this for initialization
    public void Initialize () {

        // Zeroing the shown counts before Set_Point_Offset makes the first display roll up from 0
        // to the loaded values.
        m_fFlashTime = 0.0f;
        m_stPoint_Temp.nGold_Point = 0;
        m_stPoint_Temp.nAbrasive_Point = 0;

        Set_Point_Offset();

        // Registers this instance with DataManager.
        DataManager.Init_GUI_UpdateCtrl(this);
    }
	
	// Update is called once per frame
	public void Update () {

        if (DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
        {
            if (DataManager.m_bFeverTime)
            {
                // During fever the slider shows remaining fever time as a fraction of FEVER_TIME,
                // so it drains instead of filling.
                m_sdSword_Fever.value = DataManager.m_fFeverTime / DataManager.FEVER_TIME;
                // Toggles at most once every 0.1 s, so one full white/yellow cycle lasts about 0.2
                // s.
                if (Time.time - m_fFlashTime > 0.1f)
                {
                    m_fFlashTime = Time.time;

                    if (m_LbSword_Fever_Exp.gameObject.active == false)
                    {
                        m_LbSword_Fever_Exp.gameObject.SetActive(true);
                    }

                    if (m_texFeverBack.color == Color.white)
                    {
                        m_texFeverBack.color = Color.yellow;
                        m_LbSword_Fever_Exp.color = Color.red;
                    }
                    else
                    {
                        m_texFeverBack.color = Color.white;
                        m_LbSword_Fever_Exp.color = Color.white;
                    }
                }

            }
            else
            {
                // Resetting to 0 makes the first toggle of the next fever happen on its first
                // frame.
                m_fFlashTime = 0.0f;
                // Outside fever the same slider shows how full the fever gauge is, from
                // fSword_Fever out of FEVER_MAX.
                m_sdSword_Fever.value = DataManager.Sword_Data.fSword_Fever / DataManager.FEVER_MAX;

                // Checked before assigning so the colours and active state are only written when
                // they actually change.
                if(m_texFeverBack.color != Color.white)
                {
                    m_texFeverBack.color = Color.white;
                    m_LbSword_Fever_Exp.color = Color.white;
                }

                if (m_LbSword_Fever_Exp.gameObject.active == true)
                {
                    m_LbSword_Fever_Exp.gameObject.SetActive(false);
                }
            }
        }

        // Runs in every game state, so the gold and abrasive rolls continue even when no panel
        // refresh is requested.
        Update_Point_GUI_Ctrl();
    }

    /// <summary>
    /// Refreshes the panel for the current state and then recomputes the count offsets against the
    /// latest Point_Data. It should be called after game data changes.
    /// </summary>
    public void Req_Update_GUI()
    {
        switch(DataManager.m_nGameState)
        {
            case DataManager.GAME_STATE.SWORD_UPGRADE:
                Update_Sword_GUI_Ctrl();
                break;
            case DataManager.GAME_STATE.GEM_UPGRADE:
                Update_GemGUI_Ctrl();
                break;
            case DataManager.GAME_STATE.SWORD_VIEW:
                Update_SwordView_GUI_Ctrl();
                break;
		// PVP and BOSS_2 share the PvP panel with its two health bars, while the other boss states
		// use the single boss bar. Any state not listed refreshes no panel.
		case DataManager.GAME_STATE.PVP:
		case DataManager.GAME_STATE.BOSS_2:
			Update_PvPGUI_Ctrl();
			break;
            case DataManager.GAME_STATE.HUNT:
                Update_Hunt_Ctrl();
                break;

            case DataManager.GAME_STATE.BOSS_1:
            case DataManager.GAME_STATE.BOSS_3:
            case DataManager.GAME_STATE.BOSS_4:
            case DataManager.GAME_STATE.BOSS_5:
                Update_Boss_Ctrl();
                break;
        }

        Set_Point_Offset();
    }

    /// <summary>
    /// Sets each offset to the gap divided by 20 and truncated toward zero, so a roll takes about
    /// 20 frames. For example, shown 0 and real 1000 give a step of 50. A gap under 20 truncates to
    /// 0 and is replaced by ±1, so a gap of 15 rolls in 15 frames.
    /// </summary>
    private void Set_Point_Offset()
    {
        if (DataManager.Point_Data.nGold_Point != m_stPoint_Temp.nGold_Point)
        {
            m_nGold_Offset = 0;
            m_nGold_Offset = (int)((DataManager.Point_Data.nGold_Point - m_stPoint_Temp.nGold_Point) / 20.0f);

            if (m_nGold_Offset == 0)
            {
                if (m_stPoint_Temp.nGold_Point < DataManager.Point_Data.nGold_Point)
                {
                    m_nGold_Offset = 1;
                }
                else if (m_stPoint_Temp.nGold_Point > DataManager.Point_Data.nGold_Point)
                {
                    m_nGold_Offset = -1;
                }
            }
        }

        if (DataManager.Point_Data.nAbrasive_Point != m_stPoint_Temp.nAbrasive_Point)
        {
            m_nAbrasive_Offset = 0;
            m_nAbrasive_Offset = (int)((DataManager.Point_Data.nAbrasive_Point - m_stPoint_Temp.nAbrasive_Point) / 20.0f);

            if (m_nAbrasive_Offset == 0)
            {
                if (m_stPoint_Temp.nAbrasive_Point < DataManager.Point_Data.nAbrasive_Point)
                {
                    m_nAbrasive_Offset = 1;
                }
                else if (m_stPoint_Temp.nAbrasive_Point > DataManager.Point_Data.nAbrasive_Point)
                {
                    m_nAbrasive_Offset = -1;
                }
            }

        }

        // Plays the point-change sound whenever either count differs, except on the title screen,
        // in a hunt, or in sword upgrade with no page open.
        if (DataManager.Point_Data.nGold_Point != m_stPoint_Temp.nGold_Point || DataManager.Point_Data.nAbrasive_Point != m_stPoint_Temp.nAbrasive_Point)
        {
            if (DataManager.m_nGameState == DataManager.GAME_STATE.TITLE ||
                DataManager.m_nGameState == DataManager.GAME_STATE.HUNT)
            {
                return;
            }
            else if (DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE
                && DataManager.m_nPageGUI == Enum.PAGE_GUI.NONE)
            {
                return;
            }
            Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.POINT_CHANGE);
        }
    }

    /// <summary>
    /// Adds the step and then checks whether the shown value has reached or passed the real one. If
    /// it has, the step is zeroed and the shown value snaps to the exact real value, so truncation
    /// never leaves it off by a remainder.
    /// </summary>
    void Update_Point_GUI_Ctrl()
    {
        if(DataManager.Point_Data.nGold_Point != m_stPoint_Temp.nGold_Point)
        {
            m_stPoint_Temp.nGold_Point += m_nGold_Offset;

            if(m_nGold_Offset > 0)
            {
                if(DataManager.Point_Data.nGold_Point <= m_stPoint_Temp.nGold_Point)
                {
                    m_nGold_Offset = 0;
                    m_stPoint_Temp.nGold_Point = DataManager.Point_Data.nGold_Point;
                }
            }
            else
            {
                if(DataManager.Point_Data.nGold_Point >= m_stPoint_Temp.nGold_Point)
                {
                    m_nGold_Offset = 0;
                    m_stPoint_Temp.nGold_Point = DataManager.Point_Data.nGold_Point;
                }
            }

            // The format "#,###" adds group separators but prints nothing for zero, so a real
            // value of 0 or less is written as "0" directly.
            if(DataManager.Point_Data.nGold_Point > 0)
            {
                m_LbGold_Point.text = string.Format("{0:#,###}" ,m_stPoint_Temp.nGold_Point);

            }

            else
            {
                m_LbGold_Point.text = "0";
            }
        }

        if (DataManager.Point_Data.nAbrasive_Point != m_stPoint_Temp.nAbrasive_Point)
        {
            // Same roll and snap as the gold count above, applied to the abrasive count and its
            // label.
            m_stPoint_Temp.nAbrasive_Point += m_nAbrasive_Offset;

            if (m_nAbrasive_Offset > 0)
            {
                if(DataManager.Point_Data.nAbrasive_Point <= m_stPoint_Temp.nAbrasive_Point)
                {
                    m_nAbrasive_Offset = 0;
                    m_stPoint_Temp.nAbrasive_Point = DataManager.Point_Data.nAbrasive_Point;
                }
            }
            else
            {
                if(DataManager.Point_Data.nAbrasive_Point >= m_stPoint_Temp.nAbrasive_Point)
                {
                    m_nAbrasive_Offset = 0;
                    m_stPoint_Temp.nAbrasive_Point = DataManager.Point_Data.nAbrasive_Point;
                }
            }
            if(DataManager.Point_Data.nAbrasive_Point > 0)
            {
                m_LbMineral_Point.text = string.Format("{0:#,###}" ,m_stPoint_Temp.nAbrasive_Point);
            }
            else
            {
                m_LbMineral_Point.text = "0";
            }
        }
    }

    /// <summary>
    /// Each stat shown is a sum of the base sword value, the gem bonus, the normal and extra
    /// increase values, and the normal and extra equipment values. Stamina has no gem term.
    /// </summary>
    void Update_SwordView_GUI_Ctrl()
    {
        m_LbSword_Name.text = DataManager.Sword_Value.strSwordName;
        m_LbSword_Level.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_LEVEL")
                                + ": " + DataManager.Sword_Value.nLevel.ToString();
        m_LbSword_Damage.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_ATTACK")
                                + ": " + (DataManager.Sword_Value.nSword_Damage + DataManager.Gem_Bonus.nDamage + DataManager.Sword_Increase_Value.nDamage + DataManager.Sword_Increase_Value.nExtra_Damage + DataManager.Equipment_Value.nDamage + DataManager.Equipment_Value.nExtra_Damage).ToString();
        m_LbSword_Stamina.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_STAMINA")
                                + ": " + (DataManager.Sword_Value.fSword_Stamina + DataManager.Sword_Increase_Value.fStamina + DataManager.Sword_Increase_Value.fExtra_Stamina + DataManager.Equipment_Value.fStamina + DataManager.Equipment_Value.fExtra_Stamina).ToString();
        // The critical rate total is shown with one decimal place and a "%" suffix.
        m_LbSowrd_Critical_Per.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_RATE")
                                    + ": " + (DataManager.Sword_Value.fSword_Critical_Rate + DataManager.Gem_Bonus.fCritical_per + DataManager.Sword_Increase_Value.fCriticalRate + DataManager.Sword_Increase_Value.fExtra_CriticalRate + DataManager.Equipment_Value.fCriticalRate + DataManager.Equipment_Value.fExtra_CriticalRate).ToString("N1")
                                    + "%";

        // The critical damage label shows the total attack (nSubAtk) plus the total critical
        // damage (nSubCri). For example, totals of 100 and 50 display as 150.
        int nSubAtk = DataManager.Sword_Value.nSword_Damage + DataManager.Gem_Bonus.nDamage + DataManager.Sword_Increase_Value.nDamage + DataManager.Sword_Increase_Value.nExtra_Damage + DataManager.Equipment_Value.nDamage + DataManager.Equipment_Value.nExtra_Damage;
        int nSubCri = DataManager.Sword_Value.nSword_Critical_Dmg + DataManager.Gem_Bonus.nCritical_Dmg + DataManager.Sword_Increase_Value.nCriticalDmg + DataManager.Sword_Increase_Value.nExtra_CriticalDmg + DataManager.Equipment_Value.nCriticalDmg + DataManager.Equipment_Value.nExtra_CriticalDmg;
        m_LbSowrd_Critical_Dmg.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_DMG")
                                    + ": " + (nSubAtk + nSubCri).ToString();
    }

    private void Update_Sword_GUI_Ctrl()
    {
        // The float cast avoids integer division. For example, 30 EXP out of 120 gives a slider
        // value of 0.25 and the label "EXP: 25.0 %".
        m_sdSword_EXP.value = (float)DataManager.Sword_Data.nSword_EXP / DataManager.Sword_Value.nSword_Exp_Next;
        m_LbSword_EXP.text = string.Format("EXP: {0} %" ,(((float)DataManager.Sword_Data.nSword_EXP/ DataManager.Sword_Value.nSword_Exp_Next)*100.0f).ToString("N1"));
        m_LbSword_Level_2.text = string.Format("LV: {0}" ,DataManager.Sword_Value.nLevel);
        m_LbSword_Dmg_Now.text = string.Format("공격력: {0}" ,DataManager.Sword_Value.nSword_Damage);
        m_LbSword_Stamina_Now.text = string.Format("내구도: {0}",DataManager.Sword_Value.fSword_Stamina);
    }

    private void Update_GemGUI_Ctrl()
    {
        m_LbGem_Make_Count.text = string.Format("{0} / {1}", DataManager.Jewel_Data.nJewel_Drop_Cnt, DataManager.Skill_Increase_Value.nDrop_Number_Max);
        m_LbGem_Have_Count.text = string.Format("{0} / {1}", DataManager.Jewel_Data.nJewel_Capacity_Cnt, DataManager.Skill_Increase_Value.nCapacity_Max);

        // The make button is enabled only while the drop count is above 0.
        if (DataManager.Jewel_Data.nJewel_Drop_Cnt <= 0)
        {
            if (m_btnGemMake.isEnabled == true)
            {
                m_btnGemMake.isEnabled = false;
            }
        }
        else
        {
            if (m_btnGemMake.isEnabled == false)
            {
                m_btnGemMake.isEnabled = true;
            }
        }
    }

    void Update_Hunt_Ctrl()
    {
        // The stage index is zero-based, so 1 is added for display.
        m_LbStage.text = ( Language_Data.Req_Get_Language_GUI("ID_STAGE") + " " + (DataManager.m_nHunt_StageNum + 1).ToString() );
        // Lists the four attack parts separately instead of showing their sum.
        m_LbDamage.text = string.Format("공격력: {0} + {1} + {2} + {3}"
                            ,DataManager.Sword_Value.nSword_Damage
                            ,DataManager.Gem_Bonus.nDamage
                            ,DataManager.Sword_Increase_Value.nDamage
                            ,DataManager.Sword_Increase_Value.nExtra_Damage);
        m_LbStamina.text = string.Format("내구도: {0}",DataManager.m_fSword_Stamina_Hunt);
        // The stamina slider is the current hunt stamina over the value returned by Get_Stamina().
        m_SdStamina.value = DataManager.m_fSword_Stamina_Hunt / DataManager.Get_Stamina();
    }
    
    void Update_Boss_Ctrl()
    {
        // The float cast keeps the ratio fractional. For example, 250 of 1000 HP gives 0.25.
        m_sdBossHP.value = (float)DataManager.m_nBossHP / DataManager.m_nBossHP_MAX;
        m_LbBossHP.text =  DataManager.m_nBossHP.ToString() + " / " + DataManager.m_nBossHP_MAX.ToString();
        m_sdStamina.value = DataManager.m_fSword_Stamina_Hunt / DataManager.Get_Stamina();
    }
	
	void Update_PvPGUI_Ctrl()
	{
		m_lbPlayerHP.text = PVPDataManager.m_nPlayerHP.ToString() + " / " + PVPDataManager.m_nPlayerHP_MAX.ToString();
        m_lbEnemyHP.text = PVPDataManager.m_nEnemyHP.ToString() + " / " + PVPDataManager.m_nEnemyHP_MAX.ToString();
		// Both health bars use the same float ratio as the boss bar, each taken from its own
		// current and maximum HP.
		m_sdPlayerHP.value = (float)PVPDataManager.m_nPlayerHP / PVPDataManager.m_nPlayerHP_MAX;
		m_sdEnemyHP.value = (float)PVPDataManager.m_nEnemyHP / PVPDataManager.m_nEnemyHP_MAX;
        m_lbPlayerDmg.text = "DMG: " + PVPDataManager.m_nPlayerDamage.ToString();
        m_lbEnemyDmg.text = "DMG: " + PVPDataManager.m_nEnemyDamage.ToString();
	}
}
