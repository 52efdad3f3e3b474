/*
 * Drives one row of an equipment scroll list in one of three modes. A purchase row spends 300
 * abrasive points to raise one random, not yet maxed equipment slot by a level. A slot row shows
 * one slot's current level and two stat values. A split row shows a single localized label.
 * Initialize picks the purchase or slot mode from the item kind, and Initialize_Split picks the
 * split mode. Levels and points are read from DataManager and stat rows from Table_Data, so
 * Req_Update_GUI has to be called after they change to refresh the text and the purchase button.
 */
using UnityEngine;

public class Equipment_ScrollItem : MonoBehaviour
{
    public delegate void DeleUpdateGUI();

    [Header("Reference Class")]
    public Equipment_Ctrl                   m_cEquipmentCtrl;
    
    [Header("Common")]
    public GameObject                       m_objEquipItem_GUI;
    public UITexture                        m_texIcon;
    public UILabel                          m_lb_Title;
    
    [Header("Purchase GUI")]
    public GameObject                       m_objPurchase_GUI;
    public UILabel                          m_lb_Script;
    public UILabel                          m_lb_Price;
    public UIButton                         m_btnPurchase;

    [Header("Equioment GUI")]
    public GameObject                       m_objEquipment_GUI;
    public UILabel                          m_lb_Value;
    public UILabel                          m_lb_Level;

    [Header("Split GUI")]
    public GameObject                       m_objSplit_GUI;

    [Header("Language Label")]
    public UILabel                          m_lbPurchase;
    public UILabel                          m_lbEquipting;
    public UILabel                          m_lbSplit;

    private DeleUpdateGUI                   Del_Evt_UpdateScrollItem_All;       //전체 ScrollItem 업데이트 함수

    /// <summary>
    /// Selects which panel Update_GUI shows and which level and table pair it reads; PURCHASE
    /// selects the purchase panel instead of a slot.
    /// </summary>
    private Enum.EQUIPMENT_ITEM             m_nItemKind;
    /// <summary>
    /// Language key for the split label: Initialize clears it, Initialize_Split sets it, and
    /// Init_SplitLanguage reads it again.
    /// </summary>
    private string                          m_str_SplitID;

    public Enum.EQUIPMENT_ITEM              nItemKind
    { get { return m_nItemKind; } }

    public void Initialize(Enum.EQUIPMENT_ITEM nItemKind)
    {
        // Every mode panel is switched off first, so only the one that Update_GUI enables stays
        // visible, whatever this row showed before.
        m_objEquipItem_GUI.SetActive(true);
        m_objPurchase_GUI.SetActive(false);
        m_objEquipment_GUI.SetActive(false);
        m_objSplit_GUI.SetActive(false);

        m_nItemKind     = nItemKind;
        m_str_SplitID   = string.Empty;

        // Captions are set first, then the mode content from m_nItemKind, then the icon, which is
        // also chosen by m_nItemKind.
        Init_Language();
        Update_GUI();
        Load_Icon();
    }

    /// <summary>
    /// Hides the shared item panel as well as both mode panels and leaves m_nItemKind unchanged, so
    /// only the split label is visible afterwards.
    /// </summary>
    public void Initialize_Split(string Lang_ID)
    {
        m_str_SplitID = Lang_ID;
        m_objEquipItem_GUI.SetActive(false);
        m_objPurchase_GUI.SetActive(false);
        m_objEquipment_GUI.SetActive(false);
        m_objSplit_GUI.SetActive(true);

        m_lbSplit.text = Language_Data.Req_Get_Language_GUI(m_str_SplitID);
    }

    /// <summary>
    /// Sets only the purchase and equipped captions from the current language table; the split
    /// label is handled by Init_SplitLanguage.
    /// </summary>
    public void Init_Language()
    {
        m_lbPurchase.text = Language_Data.Req_Get_Language_GUI("ID_SHOP_PURCHASE");
        m_lbEquipting.text = Language_Data.Req_Get_Language_GUI("ID_EQUIPMENTING");
    }

    public void Init_SplitLanguage()
    {
        m_lbSplit.text = Language_Data.Req_Get_Language_GUI(m_str_SplitID);
    }

    public void Req_Update_GUI()
    {
        Update_GUI();
    }

    public void Evt_Btn_Purchase()
    {
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);

        // The purchase goes ahead only when DataManager.Check_AbrasivePoint accepts a change of
        // -300; the same delta is applied later by Update_AbrasivePoint.
        if (DataManager.Check_AbrasivePoint(-300) == true)
        {
            // A slot is a candidate while its level is below Count - 1, the last row index of its
            // table. For example, with a 10-row table, levels 0 to 8 qualify and level 9 is
            // excluded, so a purchase never pushes a level past the table.
            var arrEquipment = new System.Collections.Generic.List<Enum.EQUIPMENT_ITEM>();

            if (DataManager.Equipment_Data.nHelmet_LV < Table_Data.m_lstEquipment_Helmet.Count - 1)
                arrEquipment.Add(Enum.EQUIPMENT_ITEM.HELMET);
            if (DataManager.Equipment_Data.nArmor_LV < Table_Data.m_lstEquipment_Armor.Count - 1)
                arrEquipment.Add(Enum.EQUIPMENT_ITEM.ARMOR);
            if (DataManager.Equipment_Data.nGloves_LV < Table_Data.m_lstEquipment_Gloves.Count - 1)
                arrEquipment.Add(Enum.EQUIPMENT_ITEM.GLOVES);
            if (DataManager.Equipment_Data.nBoots_LV < Table_Data.m_lstEquipment_Boots.Count - 1)
                arrEquipment.Add(Enum.EQUIPMENT_ITEM.BOOTS);
            if (DataManager.Equipment_Data.nEarring_LV < Table_Data.m_lstEquipment_Earring.Count - 1)
                arrEquipment.Add(Enum.EQUIPMENT_ITEM.EARRING);
            if (DataManager.Equipment_Data.nNecklace_LV < Table_Data.m_lstEquipment_Necklace.Count - 1)
                arrEquipment.Add(Enum.EQUIPMENT_ITEM.NECKLACE);
            if (DataManager.Equipment_Data.nRing_LV < Table_Data.m_lstEquipment_Ring.Count - 1)
                arrEquipment.Add(Enum.EQUIPMENT_ITEM.RING);

            // The integer Random.Range excludes its upper bound, so the index runs from 0 to Count
            // - 1 with equal odds. The list must not be empty, which Update_PurchaseBtn ensures by
            // disabling the button once every slot is at its last row.
            var Purchase_Item = arrEquipment[UnityEngine.Random.Range(0, arrEquipment.Count)];

            // Raises the chosen slot's level by exactly one.
            switch (Purchase_Item)
            {
                case Enum.EQUIPMENT_ITEM.HELMET: DataManager.Equipment_Data.nHelmet_LV++; break;
                case Enum.EQUIPMENT_ITEM.ARMOR: DataManager.Equipment_Data.nArmor_LV++; break;
                case Enum.EQUIPMENT_ITEM.GLOVES: DataManager.Equipment_Data.nGloves_LV++; break;
                case Enum.EQUIPMENT_ITEM.BOOTS: DataManager.Equipment_Data.nBoots_LV++; break;
                case Enum.EQUIPMENT_ITEM.NECKLACE: DataManager.Equipment_Data.nNecklace_LV++; break;
                case Enum.EQUIPMENT_ITEM.EARRING: DataManager.Equipment_Data.nEarring_LV++; break;
                case Enum.EQUIPMENT_ITEM.RING: DataManager.Equipment_Data.nRing_LV++; break;
            }

            // Points are deducted only after the level has risen; then the controller is told
            // which slot was bought, and DataManager.Set_Equipment_Value runs after the new level
            // is in place.
            DataManager.Update_AbrasivePoint(-300);
            m_cEquipmentCtrl.Evt_Purchase_Equipment(Purchase_Item);
            DataManager.Set_Equipment_Value();
        }
    }

    private void Update_GUI()
    {
        // PURCHASE returns early so the equipment panel stays hidden, while every slot kind falls
        // through to the line that enables it.
        switch(m_nItemKind)
        {
            case Enum.EQUIPMENT_ITEM.PURCHASE:
                m_objPurchase_GUI.SetActive(true);
                Update_Purchse();
                return;
            case Enum.EQUIPMENT_ITEM.HELMET: Update_EquipmentGUI(ref Table_Data.m_lstEquipment_Helmet, DataManager.Equipment_Data.nHelmet_LV); break;
            case Enum.EQUIPMENT_ITEM.ARMOR: Update_EquipmentGUI(ref Table_Data.m_lstEquipment_Armor, DataManager.Equipment_Data.nArmor_LV); break;
            case Enum.EQUIPMENT_ITEM.GLOVES: Update_EquipmentGUI(ref Table_Data.m_lstEquipment_Gloves, DataManager.Equipment_Data.nGloves_LV); break;
            case Enum.EQUIPMENT_ITEM.BOOTS: Update_EquipmentGUI(ref Table_Data.m_lstEquipment_Boots, DataManager.Equipment_Data.nBoots_LV); break;
            case Enum.EQUIPMENT_ITEM.NECKLACE: Update_EquipmentGUI(ref Table_Data.m_lstEquipment_Necklace, DataManager.Equipment_Data.nNecklace_LV); break;
            case Enum.EQUIPMENT_ITEM.EARRING: Update_EquipmentGUI(ref Table_Data.m_lstEquipment_Earring, DataManager.Equipment_Data.nEarring_LV); break;
            case Enum.EQUIPMENT_ITEM.RING: Update_EquipmentGUI(ref Table_Data.m_lstEquipment_Ring, DataManager.Equipment_Data.nRing_LV); break;
        }

        m_objEquipment_GUI.SetActive(true);
    }


    private void Update_Purchse()
    {
        m_lb_Title.text = Language_Data.Req_Get_Language_GUI("ID_EQUIPMENT_PURCHASE");
        m_lb_Script.text = Language_Data.Req_Get_Language_GUI("ID_EQUIPMENT_SCRIPT");
        // The fixed text "300" matches the cost used in Evt_Btn_Purchase and Update_PurchaseBtn,
        // so a price change has to touch all three places.
        m_lb_Price.text = "300";

        Update_PurchaseBtn();
    }

    /// <summary>
    /// The level is used directly as the row index, so level 0 is the table's first row and its
    /// valid range is 0 to Count - 1. The level label shows that raw index, for example "Lv.0".
    /// </summary>
    private void Update_EquipmentGUI(ref System.Collections.Generic.List<Table_Data.EQUIPMENT_ITEM> ItemList, int nLevel)
    {
        // This table name is a default; each slot case below replaces it with the localized name
        // for the same level.
        m_lb_Title.text = ItemList[nLevel].strName;
        m_lb_Level.text = string.Format("Lv.{0}", nLevel);

        string strValue_1 = string.Empty;
        string strValue_2 = string.Empty;

        // Each case picks the slot's localized name list and two stat text keys, puts fValue_1 and
        // fValue_2 into them through Req_Insert_Numver, and shows them as two ">>" lines. Some
        // keys are shared: PVP_HP by necklace and earring, PVP_DAMAGE by necklace and ring, and
        // GOLD by earring and ring.
        switch(m_nItemKind)
        {
            case Enum.EQUIPMENT_ITEM.HELMET:
                 m_lb_Title.text = Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageHelmet);

                 strValue_1 = Language_Data.Req_Get_Language_GUI("ID_EQUIP_ATTACK");
                 strValue_2 = Language_Data.Req_Get_Language_GUI("ID_EQUIP_ATTACK_EXTRA");

                 strValue_1 = Language_Data.Req_Insert_Numver(strValue_1, ItemList[nLevel].fValue_1.ToString());
                 strValue_2 = Language_Data.Req_Insert_Numver(strValue_2, ItemList[nLevel].fValue_2.ToString());

                 m_lb_Value.text = string.Format(">> {0}\n>> {1}", strValue_1, strValue_2);
            break;
            case Enum.EQUIPMENT_ITEM.ARMOR:
                m_lb_Title.text = Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageArmor);

                strValue_1 = Language_Data.Req_Get_Language_GUI("ID_EQUIP_STAMINA");
                strValue_2 = Language_Data.Req_Get_Language_GUI("ID_EQUIP_STAMINA_EXTRA");

                strValue_1 = Language_Data.Req_Insert_Numver(strValue_1, ItemList[nLevel].fValue_1.ToString());
                strValue_2 = Language_Data.Req_Insert_Numver(strValue_2, ItemList[nLevel].fValue_2.ToString());

                m_lb_Value.text = string.Format(">> {0}\n>> {1}", strValue_1, strValue_2);
            break;
            case Enum.EQUIPMENT_ITEM.GLOVES:
                m_lb_Title.text = Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageGloves);

                strValue_1 = Language_Data.Req_Get_Language_GUI("ID_EQUIP_CRITICAL_DMG");
                strValue_2 = Language_Data.Req_Get_Language_GUI("ID_EQUIP_CRITICAL_DMG_EXTRA");

                strValue_1 = Language_Data.Req_Insert_Numver(strValue_1, ItemList[nLevel].fValue_1.ToString());
                strValue_2 = Language_Data.Req_Insert_Numver(strValue_2, ItemList[nLevel].fValue_2.ToString());

                m_lb_Value.text = string.Format(">> {0}\n>> {1}", strValue_1, strValue_2);
                break;
            case Enum.EQUIPMENT_ITEM.BOOTS:
                m_lb_Title.text = Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageBoots);

                strValue_1 = Language_Data.Req_Get_Language_GUI("ID_EQUIP_CRITICAL_RATE");
                strValue_2 = Language_Data.Req_Get_Language_GUI("ID_EQUIP_CRITICAL_RATE_EXTRA");

                strValue_1 = Language_Data.Req_Insert_Numver(strValue_1, ItemList[nLevel].fValue_1.ToString());
                strValue_2 = Language_Data.Req_Insert_Numver(strValue_2, ItemList[nLevel].fValue_2.ToString());

                m_lb_Value.text = string.Format(">> {0}\n>> {1}", strValue_1, strValue_2);
                break;
            case Enum.EQUIPMENT_ITEM.NECKLACE:
                m_lb_Title.text = Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageNecklace);

                strValue_1 = Language_Data.Req_Get_Language_GUI("ID_EQUIP_PVP_HP");
                strValue_2 = Language_Data.Req_Get_Language_GUI("ID_EQUIP_PVP_DAMAGE");

                strValue_1 = Language_Data.Req_Insert_Numver(strValue_1, ItemList[nLevel].fValue_1.ToString());
                strValue_2 = Language_Data.Req_Insert_Numver(strValue_2, ItemList[nLevel].fValue_2.ToString());

                m_lb_Value.text = string.Format(">> {0}\n>> {1}", strValue_1, strValue_2);
                break;
            case Enum.EQUIPMENT_ITEM.EARRING:
                m_lb_Title.text = Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageEarring);

                strValue_1 = Language_Data.Req_Get_Language_GUI("ID_EQUIP_PVP_HP");
                strValue_2 = Language_Data.Req_Get_Language_GUI("ID_EQUIP_GOLD");

                strValue_1 = Language_Data.Req_Insert_Numver(strValue_1, ItemList[nLevel].fValue_1.ToString());
                strValue_2 = Language_Data.Req_Insert_Numver(strValue_2, ItemList[nLevel].fValue_2.ToString());

                m_lb_Value.text = string.Format(">> {0}\n>> {1}", strValue_1, strValue_2);
                break;
            case Enum.EQUIPMENT_ITEM.RING:
                m_lb_Title.text = Language_Data.Req_Get_Language_Name(nLevel, ref Language_Data.m_lstLanguageRing);

                strValue_1 = Language_Data.Req_Get_Language_GUI("ID_EQUIP_PVP_DAMAGE");
                strValue_2 = Language_Data.Req_Get_Language_GUI("ID_EQUIP_GOLD");

                strValue_1 = Language_Data.Req_Insert_Numver(strValue_1, ItemList[nLevel].fValue_1.ToString());
                strValue_2 = Language_Data.Req_Insert_Numver(strValue_2, ItemList[nLevel].fValue_2.ToString());

                m_lb_Value.text = string.Format(">> {0}\n>> {1}", strValue_1, strValue_2);
                break;
        }
    }

    private void Update_PurchaseBtn()
    {
        // The button is enabled only when there are at least 300 points and at least one slot is
        // below its last row. The max check runs last, so it overrides the point check, and it
        // keeps the candidate list in Evt_Btn_Purchase from being empty.
        m_btnPurchase.isEnabled = false;

        if (DataManager.Point_Data.nAbrasive_Point >= 300)
            m_btnPurchase.isEnabled = true;

        if(DataManager.Equipment_Data.nHelmet_LV >= Table_Data.m_lstEquipment_Helmet.Count - 1 &&
            DataManager.Equipment_Data.nArmor_LV >= Table_Data.m_lstEquipment_Armor.Count - 1 &&
            DataManager.Equipment_Data.nGloves_LV >= Table_Data.m_lstEquipment_Gloves.Count - 1 &&
            DataManager.Equipment_Data.nBoots_LV >= Table_Data.m_lstEquipment_Boots.Count - 1 &&
            DataManager.Equipment_Data.nEarring_LV >= Table_Data.m_lstEquipment_Earring.Count - 1 &&
            DataManager.Equipment_Data.nNecklace_LV >= Table_Data.m_lstEquipment_Necklace.Count - 1 &&
            DataManager.Equipment_Data.nRing_LV >= Table_Data.m_lstEquipment_Ring.Count - 1)
        {
            m_btnPurchase.isEnabled = false;
        }
    }


    private void Load_Icon()
    {
        // Concatenating the enum gives its member name, for example ".../Equip/HELMET";
        // Resources.Load returns null when no texture exists at that path.
        m_texIcon.mainTexture = Resources.Load<Texture2D>("Image/GUI/Main_GUI/Page/Scroll_Icon/Equip/" + m_nItemKind);
    }
}
