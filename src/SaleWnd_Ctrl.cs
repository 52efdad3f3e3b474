/*
 * Shows a one-time offer popup and hands a purchase to InApp_Manager. Req_Activate_SaleWnd returns
 * early unless this window, the object viewer and every page GUI are closed and the game is in
 * sword or gem upgrade state. Set_Sale_GUI then offers SALE_1 for sword levels 17 to 20, and the
 * Set_Shop_GUI methods fill the shop label set for sword and jewel level bands. Each offer name is
 * added to AddOnDataManager.POP_SALE.m_lstSaleWnd before the window opens, and Check_Already_Popup
 * refuses any name already there. As a result, each offer opens at most once while that list holds
 * it. m_nShopItem carries the offer from the filling step to the button handlers.
 */
using UnityEngine;

public class SaleWnd_Ctrl : MonoBehaviour
{
    [Header("Instance")]
    public static SaleWnd_Ctrl instance;

    [Header("GUI")]
    public UITexture m_texIcon_L;
    public UITexture m_texIcon_R;
    public UITexture m_texShopIcon;
    public GameObject m_objSaleLabels;
    public GameObject m_objShopLabels;

    [Header("Sale Language")]
    public UILabel m_lbSaleTitle;
    public UILabel m_lbSaleScript;
    public UILabel m_lbSaleRate;
    public UILabel m_lbSalePrice;
    public UILabel m_lbSaleWarn;

    [Header("Shop Language")]
    public UILabel m_lbShopTitle;
    public UILabel m_lbShopTitle_Script;
    public UILabel m_lbShopScript;
    public UILabel m_lbShopPrice;
    public UILabel m_lbShopWarn;

    [Header("Common Language")]
    public UILabel m_lbBtnClose;
    public UILabel m_lbBtnPurchase;


    /// <summary>
    /// These hold the values of the offer last filled in, and Evt_Btn_Purchase passes the abresive
    /// and gold amounts on. The shop branches set only m_nPriceOrg and leave the other values as
    /// they were.
    /// </summary>
    int m_nSaleRate;
    int m_nPriceOrg;
    int m_nPriceSale;
    int m_nGold;
    int m_nAbrasive;
    /// <summary>
    /// The offer currently being compared or shown; both buttons put it back to NONE.
    /// </summary>
    Enum.SHOP m_nShopItem;
    

    public void Initialize()
    {
        if (instance == null) { instance = this; }

        m_nSaleRate = 0;
        m_nPriceOrg = 0;
        m_nPriceSale = 0;
        m_nAbrasive = 0;
        m_nGold = 0;
        m_nShopItem = Enum.SHOP.NONE;

        Init_Language();

        // Only the sale label set is hidden here; each filling method chooses which set is
        // visible.
        m_objSaleLabels.SetActive(false);
        this.gameObject.SetActive(false);
    }
    public void Init_Language()
    {
        m_lbSaleTitle.text = Language_Data.Req_Get_Language_GUI("ID_SALE_TITLE"); 
        m_lbShopWarn.text = Language_Data.Req_Get_Language_GUI("ID_SHOP_POPUP_WARN");
        m_lbBtnClose.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_QUIT");
        m_lbBtnPurchase.text = Language_Data.Req_Get_Language_GUI("ID_SHOP_PURCHASE");
    }

    public void Req_Activate_SaleWnd()
    {
        // The popup yields to other UI: it returns if it is already open, if the object viewer is
        // open, or if any page GUI is shown.
        if (this.gameObject.active || ObjectViewGUI_Ctrl.instance.gameObject.active || DataManager.m_nPageGUI != Enum.PAGE_GUI.NONE) { return; }
        if (DataManager.m_nGameState != DataManager.GAME_STATE.SWORD_UPGRADE && DataManager.m_nGameState != DataManager.GAME_STATE.GEM_UPGRADE) { return; }

        Set_Sale_GUI();
    }

    public void Evt_Btn_Close() { m_nShopItem = Enum.SHOP.NONE; this.gameObject.SetActive(false); }
    /// <summary>
    /// Passes the offer, the stored abresive and gold amounts and false, then clears the offer and
    /// closes at once without waiting for a purchase result.
    /// </summary>
    public void Evt_Btn_Purchase() { InApp_Manager.Instance.Req_InApp_Purchase(m_nShopItem, m_nAbrasive, m_nGold, false); m_nShopItem = Enum.SHOP.NONE; this.gameObject.SetActive(false); }

    
    void Set_Sale_GUI()
    {
        // Both bounds are inclusive, so levels 17 to 20 qualify, and any other level leaves the
        // window untouched.
        if (DataManager.Sword_Value.nLevel >= 17 && DataManager.Sword_Value.nLevel <= 20)
        {
            m_nShopItem = Enum.SHOP.SALE_1;
            // m_nShopItem is set before the check because Check_Already_Popup compares against it.
            // The name is recorded before the window opens, so any later call with a qualifying
            // level returns here.
            if (Check_Already_Popup()) { return; }
            AddOnDataManager.POP_SALE.m_lstSaleWnd.Add(m_nShopItem.ToString());

            m_nSaleRate = 50;
            m_nPriceOrg = 11000;
            m_nPriceSale = 5500;
            m_nAbrasive = 400;
            m_nGold = 500000;

            string sScript = Language_Data.Req_Get_Language_GUI("ID_SALE_SCRIPT");
            // The abresive amount fills the first placeholder, and the grouped gold amount with a
            // trailing space, such as 500,000, fills the second.
            m_lbSaleScript.text = Language_Data.Req_Insert_NumverArray(sScript, new string[] { m_nAbrasive.ToString(), string.Format("{0:#,###} ", m_nGold) });
            string sWarn = Language_Data.Req_Get_Language_GUI("ID_SALE_WARN");
            m_lbSaleWarn.text = Language_Data.Req_Insert_Numver(sWarn, "17");

            m_lbSaleRate.text = string.Format ("{0}% SALE!", m_nSaleRate);
            // Korean shows both raw amounts grouped, such as 11,000 ▶ 5,500. Other languages take
            // the division below.
            if (AddOnDataManager.nLANGUAGE == SystemLanguage.Korean) { m_lbSalePrice.text = string.Format("￦{0:#,###} ▶ ￦{1:#,###} ", m_nPriceOrg, m_nPriceSale); }
            else
            {
                // Amounts are divided by 1000 and printed with default float formatting, so 11000
                // shows as $11 and 5500 as $5.5.
                float Org = (float)m_nPriceOrg / 1000;
                float Sale = (float)m_nPriceSale / 1000;
                m_lbSalePrice.text = string.Format("${0} ▶ ${1} ", Org, Sale);
            }

            m_texIcon_L.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Scroll_Icon/Shop/ABRESIVE_2");
            m_texIcon_R.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Scroll_Icon/Shop/GOLD_PACK_1");

            m_objShopLabels.SetActive(false);
            m_objSaleLabels.SetActive(true);
            this.gameObject.SetActive(true);
        }
    }

    void Set_Shop_GUI_SWORD()
    {
        // Upper bounds are exclusive here: sword levels 15 and 16 offer EXP_HAMMER, and 45 and 46
        // offer SWORD_UPGRADE.
        if (DataManager.Sword_Value.nLevel >= 15 && DataManager.Sword_Value.nLevel < 17)
        {
            m_nShopItem = Enum.SHOP.EXP_HAMMER;
            // The offer is also skipped when Shop_Data.bEXP_HAMMER is set. In that case the name
            // is not recorded, so the check repeats on the next call.
            if (Check_Already_Popup() || DataManager.Shop_Data.bEXP_HAMMER) { return; }
            AddOnDataManager.POP_SALE.m_lstSaleWnd.Add(m_nShopItem.ToString());

            m_nPriceOrg = 11000;

            string sTitle = Language_Data.Req_Get_Language_GUI("ID_SHOP_POPUP_TITLE_SWORD");
            m_lbShopTitle.text = Language_Data.Req_Insert_Numver(sTitle, "15");
            m_lbShopTitle_Script.text = Language_Data.Req_Get_Language_GUI("ID_SHOP_POPUP_TITLE_1");
            m_lbShopScript.text = Language_Data.Req_Get_Language_GUI("ID_SHOP_EXP_HAMMER_SCRIPT");

            m_texShopIcon.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Scroll_Icon/Shop/EXP_HAMMER");
            m_objShopLabels.SetActive(true);
            m_objSaleLabels.SetActive(false);
            this.gameObject.SetActive(true);
        }
        else if (DataManager.Sword_Value.nLevel >= 45 && DataManager.Sword_Value.nLevel < 47)
        {
            m_nShopItem = Enum.SHOP.SWORD_UPGRADE;
            if (Check_Already_Popup()) { return; }
            AddOnDataManager.POP_SALE.m_lstSaleWnd.Add(m_nShopItem.ToString());

            m_nPriceOrg = 2200;

            string sTitle = Language_Data.Req_Get_Language_GUI("ID_SHOP_POPUP_TITLE_SWORD");
            m_lbShopTitle.text = Language_Data.Req_Insert_Numver(sTitle, "45");
            m_lbShopTitle_Script.text = Language_Data.Req_Get_Language_GUI("ID_SHOP_POPUP_TITLE_2");
            m_lbShopScript.text = Language_Data.Req_Insert_Numver(Language_Data.Req_Get_Language_GUI("ID_SHOP_SWORD_UPGRADE_SCRIPT"), "1");

            m_texShopIcon.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Scroll_Icon/Shop/SWORD_UPGRADE");
            m_objShopLabels.SetActive(true);
            m_objSaleLabels.SetActive(false);
            this.gameObject.SetActive(true);
        }
    }
    void Set_Shop_GUI_JEWEL()
    {
        // Uses the top jewel level: 6 to 8 offers JEWEL_GROWTH_3, 12 to 14 offers
        // JEWEL_GROWTH_RATE, and levels 9 to 11 show nothing.
        if (DataManager.Get_TopLevel_Jewel() >= 6 && DataManager.Get_TopLevel_Jewel() < 9)
        {
            m_nShopItem = Enum.SHOP.JEWEL_GROWTH_3;
            // An owned JEWEL_GROWTH_3 skips the offer without recording it, as in the hammer
            // branch.
            if (Check_Already_Popup() || DataManager.Shop_Data.bJEWEL_GROWTH_3) { return; }
            AddOnDataManager.POP_SALE.m_lstSaleWnd.Add(m_nShopItem.ToString());

            m_nPriceOrg = 11000;

            string sTitle = Language_Data.Req_Get_Language_GUI("ID_SHOP_POPUP_TITLE_JEWEL");
            m_lbShopTitle.text = Language_Data.Req_Insert_Numver(sTitle, "6");
            m_lbShopTitle_Script.text = Language_Data.Req_Get_Language_GUI("ID_SHOP_POPUP_TITLE_3");
            m_lbShopScript.text = Language_Data.Req_Get_Language_GUI("ID_SHOP_JEWEL_GROWTH_3_SCRIPT");

            m_texShopIcon.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Scroll_Icon/Shop/JEWEL_GROWTH_3");
            m_objShopLabels.SetActive(true);
            m_objSaleLabels.SetActive(false);
            this.gameObject.SetActive(true);
        }
        else if (DataManager.Get_TopLevel_Jewel() >= 12 && DataManager.Get_TopLevel_Jewel() < 15)
        {
            m_nShopItem = Enum.SHOP.JEWEL_GROWTH_RATE;
            // An owned JEWEL_GROWTH_RATE likewise returns before the name is recorded.
            if (Check_Already_Popup() || DataManager.Shop_Data.bJEWEL_GROWTH_RATE) { return; }
            AddOnDataManager.POP_SALE.m_lstSaleWnd.Add(m_nShopItem.ToString());

            m_nPriceOrg = 22000;

            string sTitle = Language_Data.Req_Get_Language_GUI("ID_SHOP_POPUP_TITLE_JEWEL");
            m_lbShopTitle.text = Language_Data.Req_Insert_Numver(sTitle, "12");
            m_lbShopTitle_Script.text = Language_Data.Req_Get_Language_GUI("ID_SHOP_POPUP_TITLE_4");
            m_lbShopScript.text = Language_Data.Req_Get_Language_GUI("ID_SHOP_JEWEL_GROWTH_RATE_SCRIPT");

            m_texShopIcon.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Scroll_Icon/Shop/JEWEL_GROWTH_RATE");
            m_objShopLabels.SetActive(true);
            m_objSaleLabels.SetActive(false);
            this.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Compares by enum name because the record list holds strings. A match means this offer was
    /// already recorded, and an empty list always returns false.
    /// </summary>
    bool Check_Already_Popup()
    {
        foreach (string sEnum in AddOnDataManager.POP_SALE.m_lstSaleWnd)
        {
            if (sEnum == m_nShopItem.ToString())
            {
                return true;
            }
        }
        return false;
    }
}
