/*
 * A single row in a scrollable upgrade list. It shows one skill or item with its current and next
 * value and a price, and lets the player buy the next step with gold or abrasive points.
 * Initialize stores the item kind, the price kind and a refresh callback, then fills the labels
 * through Update_GUI, which dispatches on the item kind. Evt_Btn_Purchace checks the balance,
 * raises the matching level in the shared static data, recomputes derived values, charges m_nPrice
 * and then invokes the callback. Because m_nPrice is written by the GUI pass and read by the
 * purchase, Update_GUI must run before any purchase. Initialize_Split turns the row into a
 * labelled divider instead.
 */
using UnityEngine;
using System.Collections.Generic;
public class IncreaseSkill_ScrollItem : MonoBehaviour
{
    /// <summary>
    /// Signature of the refresh callback handed to Initialize and invoked at the end of a completed
    /// purchase.
    /// </summary>
    public delegate void DeleUpdateGUI();

    [Header("Reference Class")]
    public AD_Manager m_cAD_Manager;

    [Header("Label")]
    public UILabel m_lb_Title;
    public UILabel m_lb_Script;
    public UILabel m_lb_Value;
    public UILabel m_lb_Increase;
    public UILabel m_lb_Price;

    [Header("GUI")]
    public GameObject    m_objIncrease_GUI;
    public GameObject    m_objSplit_GUI;
    /// <summary>
    /// Turned on only by Update_Tutorial, for the two tutorial items at level 0, and turned off
    /// again after any purchase.
    /// </summary>
    public GameObject    m_objTutorial_Arrow;
    public UITexture    m_texPriceIcon;
    public UIButton        m_btnPurchase;
    public UITexture    m_texSplitBack;
    /// <summary>
    /// Shown only for the GET_ABRASIVE kind, by Set_Ad_Item; Initialize hides it first.
    /// </summary>
    public UITexture    m_texAD_Icon;
    public UITexture    m_texIcon;


    [Header("Language Label")]
    public UILabel    m_lbPurchase;
    public UILabel    m_lbSplit;
















    //----------------------

    DeleUpdateGUI    Del_Evt_UpdateScrollItem_All;

    /// <summary>
    /// Selects the branch taken in every switch below, including the per-GUI-event ad refresh in
    /// OnGUI.
    /// </summary>
    Enum.INCREASE_ITEM    m_nItemKind;
    /// <summary>
    /// Only GOLD and ABRASIVE are handled; any other value skips both the balance check and the
    /// charge, and leaves the button disabled in Update_PurchaseBtn.
    /// </summary>
    Enum.POINT            m_nPriceKind;

    /// <summary>
    /// Cost of the next step, computed by the GUI renderers and later read by Evt_Btn_Purchace.
    /// Initialize resets it to 0, and it stays 0 for the ad item.
    /// </summary>
    int    m_nPrice;
    /// <summary>
    /// Language key for the divider text, kept so that Init_SplitLanguage can look it up again.
    /// </summary>
    string m_str_SplitID;



    //  --------------------------------------------------------------------------
    //  -    Unity GUI                                                            -
    //  --------------------------------------------------------------------------
    public void Initialize(Enum.INCREASE_ITEM nItemKind, Enum.POINT nPriceKind, DeleUpdateGUI Evt_UpdateScroll)
    {
        // Puts the row into its purchase layout with the arrow and ad icon hidden; Set_Ad_Item and
        // Update_Tutorial re-enable them where they apply.
        m_objTutorial_Arrow.SetActive(false);
        m_objIncrease_GUI.SetActive(true);
        m_objSplit_GUI.SetActive(false);
        m_texAD_Icon.gameObject.SetActive(false);


        // These fields must be set before Update_GUI and Load_IconImage, because both switch on
        // the item and price kinds.
        Del_Evt_UpdateScrollItem_All = Evt_UpdateScroll;
        m_nItemKind    = nItemKind;
        m_nPriceKind   = nPriceKind;
        m_nPrice       = 0;
        m_str_SplitID  = string.Empty;

        Init_Language();
        Update_GUI();
        // The skill icon path is built from the enum name, so the icon resource names must match
        // the enum members.
        Load_IconImage();
    }
    public void Initialize_Split(string Lang_ID)
    {
        m_str_SplitID = Lang_ID;
        m_objIncrease_GUI.SetActive(false);
        m_objSplit_GUI.SetActive(true);

        // Init_SplitLanguage repeats this same lookup using the stored key.
        m_lbSplit.text = Language_Data.Req_Get_Language_GUI(m_str_SplitID);
    }
    public void Init_Language()
    {
        m_lbPurchase.text = Language_Data.Req_Get_Language_GUI("ID_BTN_INCREASE");
    }
    public void Init_SplitLanguage()
    {
        m_lbSplit.text = Language_Data.Req_Get_Language_GUI(m_str_SplitID);
    }

    /// <summary>
    /// OnGUI can run several times per frame. For the ad item, each run refreshes the cooldown
    /// label and the button state, so the countdown stays live.
    /// </summary>
    private void OnGUI()
    {
        if(m_nItemKind == Enum.INCREASE_ITEM.GET_ABRASIVE)
        {
            Update_AD_Btn();
        }
    }
    public void Req_Update_GUI()
    {
        Update_GUI();
    }

    /// <summary>
    /// Button handler. It checks the balance, applies the upgrade, recomputes derived stats,
    /// charges, and then requests a refresh. Failing the balance check exits before any state
    /// changes.
    /// </summary>
    public void Evt_Btn_Purchace()
    {
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
        // The check receives the negated price. For example, a price of 2000 is passed as -2000
        // and the purchase stops if the check returns false.
        switch(m_nPriceKind)
        {
            case Enum.POINT.GOLD:
                if(!DataManager.Check_GoldPoint(-m_nPrice)) return;
                break;
            case Enum.POINT.ABRASIVE:
                if(!DataManager.Check_AbrasivePoint(-m_nPrice)) return;
                break;
        }

        switch(m_nItemKind)
        {
            // The ad reward exits early, with no level change, no charge and no callback. The
            // reward is granted directly when ad skip is owned, and through the ad manager
            // otherwise.
            case Enum.INCREASE_ITEM.GET_ABRASIVE:
                if(DataManager.Shop_Data.bAD_SKIP) DataManager.Set_Abrasive_Get();
                else m_cAD_Manager.Req_Get_Abrasive_AD();
                return;

            case Enum.INCREASE_ITEM.SWORD_AUTO_FORGE:
                DataManager.Skill_Data.nAuto_Forge_LV++;
                break;
            case Enum.INCREASE_ITEM.SWORD_AUTO_HUNT:
                DataManager.Skill_Data.nAuto_Hunt_LV++;
                break;
            case Enum.INCREASE_ITEM.JEWEL_AUTO_DROP:
                DataManager.Skill_Data.nAuto_Drop_Lv++;
                break;
            case Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE:
                DataManager.Skill_Data.nAuto_Combine_LV++;
                break;
            case Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET:
                DataManager.Skill_Data.nAuto_Abrasive_LV++;
                break;
            case Enum.INCREASE_ITEM.SWORD_FORGE_RATE:
                DataManager.Skill_Data.nSword_Forge_Rate_LV++;
                break;
            case Enum.INCREASE_ITEM.JEWEL_DROP_NUMBER_MAX:
                DataManager.Skill_Data.nDrop_Number_Max_LV++;
                break;
            case Enum.INCREASE_ITEM.JEWEL_RECHARGE_TIME:
                DataManager.Skill_Data.nRecharge_Time_LV++;
                break;
            case Enum.INCREASE_ITEM.JEWEL_CAPACITY_MAX:
                DataManager.Skill_Data.nCapacity_Max_LV++;
                break;            
            case Enum.INCREASE_ITEM.JEWEL_GROWTH_RATE:
                DataManager.Skill_Data.nGrowth_Rate_LV++;
                break;
            case Enum.INCREASE_ITEM.JEWEL_HOLE_CNT:
                DataManager.Jewel_Data.nJewel_Hole_Cnt++;
                break;
            case Enum.INCREASE_ITEM.HUNT_ATTACK_2:
                // A one-time unlock: the value is set to 1 rather than incremented, and
                // Update_HuntAttack_GUI disables the button once it is above 0.
                AddOnDataManager.nHUNT_ATTACK = 1;
                AddOnDataManager.bHUNT_ATTACK_ON = true;
                break;

            case Enum.INCREASE_ITEM.ATTACK_ALL:
                AddOnDataManager.ATTACK_ALL.nUpgrade_IDX++;
                break;
        }

        // Derived skill values are recomputed after the level change and before the charge.
        // m_nPrice still holds the price computed for the old level, because no GUI pass has run
        // since the button was enabled.
        DataManager.Set_Skill_Increase_Value();
        DataManager.Update_GUI();

        switch (m_nPriceKind)
        {
            case Enum.POINT.GOLD:
                DataManager.Update_GoldPoint(-m_nPrice);
                break;
            case Enum.POINT.ABRASIVE:
                DataManager.Update_AbrasivePoint(-m_nPrice);
                break;
        }

        // The tutorial arrow is cleared after the purchase; a later GUI pass shows it again only
        // if the tutorial is still running and that item is still at level 0.
        m_objTutorial_Arrow.SetActive(false);

        // Runs last, after all data changes, so whatever it refreshes sees the new level and
        // balance.
        Del_Evt_UpdateScrollItem_All();
    }


    //  --------------------------------------------------------------------------
    //  -    Update GUI                                                            -
    //  --------------------------------------------------------------------------
    void Update_GUI()
    {
        // Table-driven kinds pass their table together with their current level. The hole count,
        // hunt attack and ad reward kinds use dedicated handlers instead.
        switch(m_nItemKind)
        {
            case Enum.INCREASE_ITEM.GET_ABRASIVE:
                    Set_Ad_Item();
                    break;
            case Enum.INCREASE_ITEM.SWORD_AUTO_FORGE:
                Update_GUI(ref Table_Data.m_lstSword_AutoEnchant_Time, DataManager.Skill_Data.nAuto_Forge_LV);
                break;

            case Enum.INCREASE_ITEM.SWORD_AUTO_HUNT:
                Update_GUI(ref Table_Data.m_lstSword_AutoEnchant_Hunt, DataManager.Skill_Data.nAuto_Hunt_LV);
                break;

            case Enum.INCREASE_ITEM.JEWEL_AUTO_DROP:
                Update_GUI(ref Table_Data.m_lstJewelSkill_Drop, DataManager.Skill_Data.nAuto_Drop_Lv);
                break;

            case Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE:
                Update_GUI(ref Table_Data.m_lstJewelSkill_Combine, DataManager.Skill_Data.nAuto_Combine_LV);
                break;

            case Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET:
                Update_GUI(ref Table_Data.m_lstJewelSkill_Abrasive, DataManager.Skill_Data.nAuto_Abrasive_LV);
                break;

            case Enum.INCREASE_ITEM.SWORD_FORGE_RATE:
                {
                    Update_GUI(ref Table_Data.m_lstSword_AutoEnchant_Rate, DataManager.Skill_Data.nSword_Forge_Rate_LV);
                }
                break;

            case Enum.INCREASE_ITEM.JEWEL_DROP_NUMBER_MAX:
                Update_GUI(ref Table_Data.m_lstJewelSkill_Number, DataManager.Skill_Data.nDrop_Number_Max_LV);
                break;
            case Enum.INCREASE_ITEM.JEWEL_RECHARGE_TIME:
                Update_GUI(ref Table_Data.m_lstJewelSkill_Recharge, DataManager.Skill_Data.nRecharge_Time_LV);
                break;
            case Enum.INCREASE_ITEM.JEWEL_CAPACITY_MAX:
                Update_GUI(ref Table_Data.m_lstJewelSkill_Capacity, DataManager.Skill_Data.nCapacity_Max_LV);
                break;            
            case Enum.INCREASE_ITEM.JEWEL_GROWTH_RATE:
                Update_GUI(ref Table_Data.m_lstJewelSkill_Growth, DataManager.Skill_Data.nGrowth_Rate_LV);
                break;
            case Enum.INCREASE_ITEM.JEWEL_HOLE_CNT:
                Update_HoleItem_GUI();
                break;
            case Enum.INCREASE_ITEM.HUNT_ATTACK_2:
                Update_HuntAttack_GUI();
                break;
            case Enum.INCREASE_ITEM.ATTACK_ALL:
                Update_GUI(ref Table_Data.m_lstAttackAll_Skill, AddOnDataManager.ATTACK_ALL.nUpgrade_IDX);
                break;

        }

        // Runs after the kind-specific renderer, so it overrides the button state. During the
        // tutorial, every row is disabled except the two tutorial items while they are still at
        // level 0.
        if(!DataManager.Tutorial.bTutorialDone)
        {
            Update_Tutorial();
        }
        else
        {
            m_objTutorial_Arrow.SetActive(false);
        }
    }
    void Set_Ad_Item()
    {
        // The title number is GET_GOLDBONUS + GET_GOLDBONUS_RATE * nAbrasive_AD_Bonus. For
        // example, a base of 100, a rate of 10 and a bonus count of 3 gives 130.
        m_lb_Title.text = Language_Data.Req_Insert_Numver(Language_Data.Req_Get_Language_GUI("ID_GET_GOLD_AD"), (DataManager.GET_GOLDBONUS + (DataManager.GET_GOLDBONUS_RATE * DataManager.Cool_Time.nAbrasive_AD_Bonus)).ToString());
        // The script text receives the fixed value "1000" rather than a computed one.
        m_lb_Script.text = Language_Data.Req_Insert_Numver(Language_Data.Req_Get_Language_GUI("ID_GET_GOLD_AD_SCRIPT"), "1000");

        m_texAD_Icon.gameObject.SetActive(true);

        // The ad row shows no increase label, shows the free-price text in place of a number, and
        // hides the price icon.
        m_lb_Increase.gameObject.SetActive(false);
        
        m_lb_Price.text = Language_Data.Req_Get_Language_GUI("ID_PRICE_FREE");

        Update_AD_Btn();

        m_texPriceIcon.gameObject.SetActive(false);
    }
    /// <summary>
    /// Table index nLevel holds the current value, and index nLevel + 1 holds the next value and
    /// its price. With a three-entry table, level 0 shows "v0 ▶ v1" priced at entry 1, level 2
    /// shows "v2 ▶ X" with no price, and level 3 or above only disables the button, leaving the
    /// labels untouched.
    /// </summary>
    void Update_GUI(ref List<Table_Data.INCREASE_ITEM> ItemList, int nLevel)
    {
        if(nLevel < ItemList.Count)
        {
            // While the hammer flag is set, forge rate is forced to its last table index and to a
            // value of 100 in the shared data. Because nLevel then equals Count - 1, the max-level
            // branch below is taken.
            if(m_nItemKind == Enum.INCREASE_ITEM.SWORD_FORGE_RATE && AddOnDataManager.bEXP_HAMMER)
            {
                nLevel = Table_Data.m_lstSword_AutoEnchant_Rate.Count - 1;
                DataManager.Skill_Data.nSword_Forge_Rate_LV = nLevel;
                DataManager.Skill_Increase_Value.nSword_Forge_Rate = 100.0f;
                m_btnPurchase.isEnabled = false;
            }

            m_lb_Title.text  = Get_Name(nLevel);
            m_lb_Script.text = Get_Script(nLevel);

            // Buying is possible only while a next entry exists.
            if(nLevel < ItemList.Count - 1)
            {
                m_lb_Value.text  = 
                    string.Format(">> {0} ▶ {1}", ItemList[nLevel].fValue, ItemList[nLevel + 1].fValue);
                m_nPrice = ItemList[nLevel + 1].nPrice;
                m_lb_Price.text  = m_nPrice.ToString();
                // Enables the button only if the balance covers the m_nPrice just set.
                Update_PurchaseBtn();
            }
            else
            {
                m_lb_Value.text  = 
                    string.Format(">> {0} ▶ X", ItemList[nLevel].fValue);
                m_lb_Price.text  = string.Empty;
                m_btnPurchase.isEnabled = false;
            }
        }
        else
        {
            m_btnPurchase.isEnabled = false;
        }
    }
    /// <summary>
    /// The slot count goes from 3 to 5 with fixed prices of 2000 and 4000. Any other count leaves
    /// the labels, price and button as they were.
    /// </summary>
    void Update_HoleItem_GUI()
    {
        m_lb_Title.text  = Language_Data.Req_Get_Language_GUI("ID_JEWEL_SLOT");
        m_lb_Script.text = Language_Data.Req_Get_Language_GUI("ID_JEWEL_SLOT_SCRIPT");

        if(DataManager.Jewel_Data.nJewel_Hole_Cnt == 3)
        {
            m_nPrice        = 2000;
            m_lb_Value.text = ">> 3 ▶ 4";
            m_lb_Price.text = m_nPrice.ToString();
            Update_PurchaseBtn();
        }
        else if(DataManager.Jewel_Data.nJewel_Hole_Cnt == 4)
        {
            m_nPrice        = 4000;
            m_lb_Value.text = ">> 4 ▶ 5";
            m_lb_Price.text = m_nPrice.ToString();
            Update_PurchaseBtn();
        }
        else if(DataManager.Jewel_Data.nJewel_Hole_Cnt == 5)
        {
            m_lb_Value.text = ">> 5 ▶ X";
            m_lb_Price.text = string.Empty;
            m_btnPurchase.isEnabled = false;
        }
    }
    /// <summary>
    /// A single purchase at a fixed price of 1000, with the value label hidden. Once owned, the
    /// price is blanked and the button is disabled, overriding the result of Update_PurchaseBtn.
    /// </summary>
    void Update_HuntAttack_GUI()
    {
        m_lb_Title.text  = Language_Data.Req_Get_Language_GUI("ID_SKILL_HUNT_ATTACK");
        m_lb_Script.text = Language_Data.Req_Get_Language_GUI("ID_SKILL_HUNT_ATTACK_SCRIPT");

        m_nPrice        = 1000;
        m_lb_Price.text = m_nPrice.ToString();
        m_lb_Value.gameObject.SetActive(false);

        Update_PurchaseBtn();

        if(AddOnDataManager.nHUNT_ATTACK > 0)
        {
            m_lb_Price.text = string.Empty;
            m_btnPurchase.isEnabled = false;
        }
    }
    /// <summary>
    /// The button starts disabled and is enabled only when the matching balance is at least
    /// m_nPrice. For example, 1500 gold against a price of 2000 stays disabled, and exactly 2000
    /// enables it.
    /// </summary>
    void Update_PurchaseBtn()
    {
        m_btnPurchase.isEnabled = false;

        switch(m_nPriceKind)
        {
            case Enum.POINT.GOLD:
                if(DataManager.Point_Data.nGold_Point >= m_nPrice) m_btnPurchase.isEnabled = true;
                break;
            case Enum.POINT.ABRASIVE:
                if(DataManager.Point_Data.nAbrasive_Point >= m_nPrice) m_btnPurchase.isEnabled = true;
                break;
        }
    }
    /// <summary>
    /// The button is disabled first, so during the tutorial every other item is unbuyable whatever
    /// the balance. The two tutorial items are enabled at level 0 without the balance comparison;
    /// Evt_Btn_Purchace still performs its own balance check.
    /// </summary>
    void Update_Tutorial()
    {
        m_btnPurchase.isEnabled = false;

        if(m_nItemKind == Enum.INCREASE_ITEM.JEWEL_DROP_NUMBER_MAX)
        {
            if(DataManager.Skill_Data.nDrop_Number_Max_LV <= 0)
            {
                m_objTutorial_Arrow.SetActive(true);
                m_btnPurchase.isEnabled = true;
            }
        }
        else if(m_nItemKind == Enum.INCREASE_ITEM.JEWEL_CAPACITY_MAX)
        {
            if(DataManager.Skill_Data.nCapacity_Max_LV <= 0)
            {
                m_objTutorial_Arrow.SetActive(true);
                m_btnPurchase.isEnabled = true;
            }
        }
    }
    /// <summary>
    /// While the tutorial is unfinished, the button stays disabled and the cooldown label is not
    /// touched. Afterwards, a positive remaining cooldown shows the formatted time and disables the
    /// button, and zero shows 00:00 and enables it.
    /// </summary>
    void Update_AD_Btn()
    {
        if(!DataManager.Tutorial.bTutorialDone)
        {
            m_btnPurchase.isEnabled = false;
            return;
        }
        if(DataManager.Cool_Time.nAbrasive_AD_Sec > 0)
        {
            m_lb_Value.text = 
                Language_Data.Req_Get_Language_GUI("ID_COOLTIME") + " >> " + DataManager.Get_Abrasive_AD_Time();
            // The isEnabled property is written only when it differs from the target state,
            // because this runs on every GUI event.
            if(m_btnPurchase.isEnabled) m_btnPurchase.isEnabled = false;
        }
        else
        {
            m_lb_Value.text = 
                Language_Data.Req_Get_Language_GUI("ID_COOLTIME") + " >> 00:00";
            if(!m_btnPurchase.isEnabled) m_btnPurchase.isEnabled = true;
        }
    }
    /// <summary>
    /// The price icon follows the price kind; other price kinds leave the texture unchanged.
    /// </summary>
    void Load_IconImage()
    {
        switch(m_nPriceKind)
        {
            case Enum.POINT.GOLD:
                m_texPriceIcon.mainTexture = Resources.Load("Image/GUI/Icon/Gold_Icon") as Texture;
                break;
            case Enum.POINT.ABRASIVE:
                m_texPriceIcon.mainTexture = Resources.Load("Image/GUI/Icon/Abasive_Icon") as Texture;
                break;
        }

        // The enum name is appended to the folder path; for example, JEWEL_HOLE_CNT loads
        // .../Scroll_Icon/Skill/JEWEL_HOLE_CNT.
        m_texIcon.mainTexture = Resources.Load("Image/GUI/Main_GUI/Page/Scroll_Icon/Skill/" + m_nItemKind) as Texture2D;
    }

    /// <summary>
    /// Maps the item kind to its language table and reads the entry name at the given level. Kinds
    /// without a case here, such as the hole count, hunt attack and ad items, return an empty
    /// string.
    /// </summary>
    string Get_Name(int nIDX)
    {
        string strValue = string.Empty;
        switch(m_nItemKind)
        {
            case Enum.INCREASE_ITEM.SWORD_AUTO_FORGE:
                strValue = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageSwordAtuoUpgrade);
                break;

            case Enum.INCREASE_ITEM.SWORD_AUTO_HUNT:
                strValue = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageSwordAtuoHunt);
                break;

            case Enum.INCREASE_ITEM.JEWEL_AUTO_DROP:
                strValue = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageJewelDrop);
                break;

            case Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE:
                strValue = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageJewelCombine);
                break;

            case Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET:
                strValue = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageJewelAbrasive);
                break;

            case Enum.INCREASE_ITEM.SWORD_FORGE_RATE:
                strValue = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageSwordUpgradeRate);
                break;

            case Enum.INCREASE_ITEM.JEWEL_DROP_NUMBER_MAX:
                strValue = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageJewelNumber);
                break;

            case Enum.INCREASE_ITEM.JEWEL_RECHARGE_TIME:
                strValue = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageJewelRecharge);
                break;

            case Enum.INCREASE_ITEM.JEWEL_CAPACITY_MAX:
                strValue = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageJewelCapacity);
                break;
            
            case Enum.INCREASE_ITEM.JEWEL_GROWTH_RATE:
                strValue = Language_Data.Req_Get_Language_Name(nIDX, ref Language_Data.m_lstLanguageJewelGrowth);
                break;

            case Enum.INCREASE_ITEM.ATTACK_ALL:
                // Indexes the attack table directly, so nIDX must be below its count; Update_GUI
                // guarantees this before calling.
                strValue = Language_Data.Req_Get_Language_GUI("ID_ATTACK_ALL_UPGRADE") +
                          Table_Data.m_lstAttackAll_Skill[nIDX].strName;
                break;
        }

        return strValue;
    }
    /// <summary>
    /// Looks up the level's description from the same language tables as Get_Name. Unlisted kinds
    /// return an empty string.
    /// </summary>
    string Get_Script(int nIDX)
    {
        string strValue = string.Empty;
        switch(m_nItemKind)
        {
            case Enum.INCREASE_ITEM.SWORD_AUTO_FORGE:
                strValue = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageSwordAtuoUpgrade);
                break;

            case Enum.INCREASE_ITEM.SWORD_AUTO_HUNT:
                strValue = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageSwordAtuoHunt);
                break;

            case Enum.INCREASE_ITEM.JEWEL_AUTO_DROP:
                strValue = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageJewelDrop);
                break;

            case Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE:
                strValue = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageJewelCombine);
                break;

            case Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET:
                strValue = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageJewelAbrasive);
                break;

            case Enum.INCREASE_ITEM.SWORD_FORGE_RATE:
                strValue = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageSwordUpgradeRate);
                break;

            case Enum.INCREASE_ITEM.JEWEL_DROP_NUMBER_MAX:
                strValue = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageJewelNumber);
                break;

            case Enum.INCREASE_ITEM.JEWEL_RECHARGE_TIME:
                strValue = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageJewelRecharge);
                break;

            case Enum.INCREASE_ITEM.JEWEL_CAPACITY_MAX:
                strValue = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageJewelCapacity);
                break;
            
            case Enum.INCREASE_ITEM.JEWEL_GROWTH_RATE:
                strValue = Language_Data.Req_Get_Language_Scripts(nIDX, ref Language_Data.m_lstLanguageJewelGrowth);
                break;

            case Enum.INCREASE_ITEM.ATTACK_ALL:
                // ATTACK_ALL uses one fixed description for every level instead of a per-level
                // entry.
                strValue = Language_Data.Req_Get_Language_GUI("ID_ATTACK_ALL_UPGRADE_SCRIPT");
                break;
        }

        return strValue;
    }
}
