/*
 * Runs the jewel screen's overlay windows and recharge gauge; the gem work itself is done by
 * Gem_Ctrl. Req_Recharge_Gem adds one drop when DataManager's recharge cooldown reaches zero and
 * then updates the slider. Removing a gem takes two steps: Req_Remove_GemHole checks the gold and
 * stores a removal callback, and Evt_Btn_Remove_Gem_OK runs that callback after confirmation.
 * Req_BackKey closes the first open window it finds and reports whether it used the key. The
 * capacity warning instead closes itself two seconds after Invoke schedules it.
 */
using UnityEngine;

public class GemGUI_Ctrl : MonoBehaviour
{
    [Header("Reperence Class")]
    public GUIManager       m_cGUIManager;
    public Gem_Ctrl         m_cGemCtrl;
    
    [Header("GUI")]
    public UISlider         m_sdGem_Recharge;
    public UILabel          m_lbRemoveGold;
    public UILabel          m_lbWaningGold;
    public UILabel          m_lbJewelValue;
    public UILabel          m_lbEquipBonus;

    public GameObject       m_objGemRemove_Wnd;
    public GameObject       m_objGemBonus_Wnd;
    public GameObject       m_objGemWaning_Wnd;
    public GameObject       m_objSlotLock_Wnd;
    public GameObject       m_objCapacityWarn_Wnd;

    public GameObject       m_objDropBtn_Effect;

    [Header("Language Label")]
    public UILabel          m_LbJewelCount;
    public UILabel          m_LbBtnJewelMake;
    public UILabel          m_LbJewelRemove;
    public UILabel          m_LbJewelability;
    public UILabel          m_LbJewelEquip;
    public UILabel          m_LbJewelRemoveWarn;
    public UILabel          m_LbSlotWarn;
	public UILabel          m_LbCapacityWarn;

    public UILabel          m_LbBtnOK;
    public UILabel          m_LbBtnNo;
    public UILabel          m_LbBtnDone;
    public UILabel          m_LbBtnDone_2;
    public UILabel          m_LbBtnDone_3;

    /// <summary>
    /// The removal action is passed in by the caller and stored until the player confirms in the
    /// remove window.
    /// </summary>
    public delegate void    Del_Remove_Gem();
    private Del_Remove_Gem  Req_del_Remove_Gem;

    public void Initialize()
    {
        Init_Language();
        m_objDropBtn_Effect.SetActive(false);
        gameObject.SetActive(false);            
    }

    public void Init_Language()
    {
        m_LbJewelCount.text         = Language_Data.Req_Get_Language_GUI("ID_JEWEL_COUNT");
        m_LbBtnJewelMake.text       = Language_Data.Req_Get_Language_GUI("ID_MAIN_MAKE_JEWEL");
        m_LbJewelRemove.text        = Language_Data.Req_Get_Language_GUI("ID_WND_JEWEL_REMOVE");
        m_LbJewelability.text       = Language_Data.Req_Get_Language_GUI("ID_WND_JEWEL_VALUE");
        m_LbJewelEquip.text         = Language_Data.Req_Get_Language_GUI("ID_WND_JEWEL_RESULT");
        m_LbJewelRemoveWarn.text    = Language_Data.Req_Get_Language_GUI("ID_WND_JEWEL_WARN");
		m_LbSlotWarn.text           = Language_Data.Req_Get_Language_GUI("ID_WND_SLOT_LOCK");
		m_LbCapacityWarn.text       = Language_Data.Req_Get_Language_GUI("ID_WND_JEWEL_CAPACITY_WARN");

        m_LbBtnOK.text              = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
        m_LbBtnNo.text              = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_NO");
        m_LbBtnDone.text            = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
        m_LbBtnDone_2.text          = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
        m_LbBtnDone_3.text          = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
    }

    public void Req_Activate_Ctrl()
    {
        // Cancels a pending capacity-warning close, and every window including that warning is
        // hidden, so the screen always opens with no overlay up.
        CancelInvoke();
        m_objGemBonus_Wnd.SetActive(false);
        m_objGemRemove_Wnd.SetActive(false);
        m_objGemWaning_Wnd.SetActive(false);
        m_objSlotLock_Wnd.SetActive(false);
        m_objCapacityWarn_Wnd.SetActive(false);

        gameObject.SetActive(true);        
    }
    
    public void Req_Deactivate_Ctrl()
    {
        Deactivate_Ctrl();
    }

    /// <summary>
    /// Runs only when a recharge time is set. When the cooldown has run down to zero or below, it
    /// restarts at the full time and adds one drop up to nDrop_Number_Max. For example, with max 3,
    /// a count of 2 becomes 3, while a count of 3 stays 3 and the timer still restarts. The slider
    /// always shows remaining seconds over the full recharge time.
    /// </summary>
    public void Req_Recharge_Gem()
    {
        if (DataManager.Skill_Increase_Value.nRecharge_Time > 0)
        {
            if (DataManager.Cool_Time.nRecharge_Sec <= 0)
            {
                DataManager.Cool_Time.nRecharge_Sec = DataManager.Skill_Increase_Value.nRecharge_Time;

                if (DataManager.Jewel_Data.nJewel_Drop_Cnt < DataManager.Skill_Increase_Value.nDrop_Number_Max)
                {
                    DataManager.Jewel_Data.nJewel_Drop_Cnt++;
                    DataManager.Update_GUI();
                }
            }            
        }
        m_sdGem_Recharge.value = DataManager.Cool_Time.nRecharge_Sec / DataManager.Skill_Increase_Value.nRecharge_Time;
    }

    public void Req_Remove_GemHole(int RemoveGold, Del_Remove_Gem Remove_Gem)
    {
        // Removal is blocked entirely until the tutorial is done.
        if (!DataManager.Tutorial.bTutorialDone) return;

        // The cost is passed negated. If the check passes, the confirm window opens with the
        // callback stored; otherwise the not-enough-gold window shows the same amount and no
        // callback is stored.
        if (DataManager.Check_GoldPoint(-RemoveGold))
        {
            Req_del_Remove_Gem = Remove_Gem;
            m_lbRemoveGold.text = RemoveGold.ToString();

            m_objGemRemove_Wnd.SetActive(true);            
        }
        else
        {
            m_lbWaningGold.text = RemoveGold.ToString();

            m_objGemWaning_Wnd.SetActive(true);
        }
    }

    public void Req_Activate_BonusWnd(Enum.GEM_KIND nKind, float fMin, float fMax, float fBouns)
    {
        // A kind outside these three changes no text but still opens the window.
        switch (nKind)
        {
            case Enum.GEM_KIND.DAMAGE:
                m_lbJewelValue.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_ATTACK") + string.Format(": {0} ~ {1}", fMin, fMax);
                m_lbEquipBonus.text = "+" + fBouns.ToString();
                break;
            case Enum.GEM_KIND.CRITICAL_DMG:
                m_lbJewelValue.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_DMG") + string.Format(": {0} ~ {1}", fMin, fMax);
                m_lbEquipBonus.text = "+" + fBouns.ToString();
                break;
            case Enum.GEM_KIND.CRITICAL_RATE:
                m_lbJewelValue.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_RATE") + string.Format(": {0} ~ {1}", fMin, fMax);
                // Critical rate alone shows one decimal, so a bonus of 3 reads "+3.0" here but
                // "+3" for damage.
                m_lbEquipBonus.text = "+" + fBouns.ToString("N1");
                break;
        }

        m_objGemBonus_Wnd.SetActive(true);        
    }

    public bool Req_BackKey()
    {
        // During the story or tutorial the key is not consumed here, so the caller handles it.
        if (!DataManager.Tutorial.bStoryDone || !DataManager.Tutorial.bTutorialDone) return false;

        // Windows are checked in a fixed order and only the first open one closes per press. The
        // capacity warning is not handled here because its timer closes it.
        if (m_objGemRemove_Wnd.active == true)
        {
            m_objGemRemove_Wnd.SetActive(false);
            return true;
        }
        if (m_objGemBonus_Wnd.active == true)
        {
            m_objGemBonus_Wnd.SetActive(false);
            return true;
        }
        if (m_objGemWaning_Wnd.active == true)
        {
            m_objGemWaning_Wnd.SetActive(false);
            return true;
        }
        if (m_objSlotLock_Wnd.active == true)
        {
            m_objSlotLock_Wnd.SetActive(false);
            return true;
        }

        return false;
    }

    public void Req_Make_Gem_Test(Enum.GEM_KIND nGemKind = Enum.GEM_KIND.NONE)
    {
        m_cGemCtrl.Req_Make_Gem_Test(nGemKind);
    }

    /// <summary>
    /// Hides the other dialogs so the slot-lock notice is the only one of them shown.
    /// </summary>
    public void Req_Activate_slotLockWnd()
    {
        m_objGemBonus_Wnd.SetActive(false);
        m_objGemRemove_Wnd.SetActive(false);
        m_objGemWaning_Wnd.SetActive(false);
        m_objSlotLock_Wnd.SetActive(true);
    }

    public void Req_Activate_BtnNoty_Effect()
    {
        m_objDropBtn_Effect.SetActive(true);
    }

    public void Req_Jewel_Copy()
    {
        m_cGemCtrl.Req_Jewel_Copy();
    }

    /// <summary>
    /// The capacity warning appears when the stored jewel count has reached nCapacity_Max.
    /// </summary>
    public void Evt_Btn_Make_Gem()
    {
        // 보석 개수 제한
        if (DataManager.Jewel_Data.nJewel_Capacity_Cnt >= DataManager.Skill_Increase_Value.nCapacity_Max)
        {
            Activate_CapacityWarnWnd();
        }
        
        m_cGemCtrl.Evt_Make_Gem_Btn(Enum.GEM_KIND.NONE);
        // Pressing the make button clears the attention effect turned on by
        // Req_Activate_BtnNoty_Effect.
        m_objDropBtn_Effect.SetActive(false);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    public void Evt_Btn_Remove_Gem_OK()
    {
        // Runs the callback stored by Req_Remove_GemHole; the window is hidden only afterwards.
        Req_del_Remove_Gem();
        m_objGemRemove_Wnd.SetActive(false);

        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    public void Evt_Btn_Remove_Gem_No()
    {
        m_objGemRemove_Wnd.SetActive(false);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    public void Evt_Btn_Close_Bonus_Wnd()
    {
        m_objGemBonus_Wnd.SetActive(false);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    public void Evt_Btn_Close_Waning_Wnd()
    {
        m_objGemWaning_Wnd.SetActive(false);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    public void Evt_Btn_Close_SlotLock_Wnd()
    {
        m_objSlotLock_Wnd.SetActive(false);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    private void Deactivate_Ctrl()
    {
        // Stops any pending capacity-warning close before hiding the screen.
        CancelInvoke();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Cancelling first restarts the two-second timer on each call. A call at 0 s and another at
    /// 1.5 s close the warning at 3.5 s, not at 2 s.
    /// </summary>
    public void Activate_CapacityWarnWnd()
    {
        CancelInvoke("Invoke_Close_CapacityWarn");

        m_objCapacityWarn_Wnd.SetActive(true);
        Invoke("Invoke_Close_CapacityWarn", 2.0f);

    }

    private void Invoke_Close_CapacityWarn()
    {
        m_objCapacityWarn_Wnd.SetActive(false);
    }

}
