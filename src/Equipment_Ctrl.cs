/*
 * Builds and maintains the equipment scroll list. Initialize clones a purchase entry and one split
 * header into the grid, then hides the template and the panel, so it must run before any other
 * call because it creates the lists. Each activation walks the saved equipment levels and, through
 * Evt_Purchase_Equipment, adds one row per owned kind not yet listed. It then springs the scroll
 * to a fixed position and refreshes every entry. Entries and split headers are kept in separate
 * lists, so language resets call the matching init and only entries get Req_Update_GUI.
 */
using UnityEngine;
using System.Collections.Generic;

public class Equipment_Ctrl : MonoBehaviour
{
    [Header("Scroll Object")]
    public GameObject m_Equipment_Scroll_View;
    public GameObject m_Equipment_Scroll_Grid;
    public Equipment_ScrollItem m_Equipment_ScrollItem;

    /// <summary>
    /// Holds the purchase entry plus every equipment entry added later. Its Count drives both the
    /// duplicate check and the placement of new rows.
    /// </summary>
    List<Equipment_ScrollItem> m_lstEquipment_ScrollItem;
    /// <summary>
    /// Split headers are held apart so they are never refreshed with Req_Update_GUI.
    /// </summary>
    List<Equipment_ScrollItem> m_lstEquipment_SplitItem;
    
    public void Initialize()
    {
        m_lstEquipment_ScrollItem = new List<Equipment_ScrollItem>();
        m_lstEquipment_SplitItem  = new List<Equipment_ScrollItem>();

        Init_Equipment_Scroll();

        // The template only serves as a source for clones, and each clone is switched on
        // explicitly after it is placed.
        m_Equipment_ScrollItem.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }

    public void Reset_Language()
    {
        for (int i = 0; i < m_lstEquipment_ScrollItem.Count; i++) { m_lstEquipment_ScrollItem[i].Init_Language(); }
        for (int i = 0; i < m_lstEquipment_SplitItem.Count; i++) { m_lstEquipment_SplitItem[i].Init_SplitLanguage(); }
    }

    public void Req_Activate_Ctrl()
    {
        Load_ScrollItem();
        Reset_Position_Rally_Scroll();
        Update_ScrollItem();

        this.gameObject.SetActive(true);
    }
    public void Req_Deactivate_Ctrl() { this.gameObject.SetActive(false); }

    /// <summary>
    /// Adds a row only when no listed entry already has this kind, so the repeat calls made by
    /// Load_ScrollItem on every activation never duplicate rows. All entries are refreshed either
    /// way.
    /// </summary>
    public void Evt_Purchase_Equipment(Enum.EQUIPMENT_ITEM Kind)
    {
        bool bInstantiate = false;

        for (int i = 0; i < m_lstEquipment_ScrollItem.Count; i++)
        {
            if (m_lstEquipment_ScrollItem[i].nItemKind == Kind)
            {
                bInstantiate = true;
                break;
            }
        }

        if (!bInstantiate)
        {
             Instantiate_ScrollItem(Kind, true);
        }

        Update_ScrollItem();
    }
    

    void Init_Equipment_Scroll()
    {
        Instantiate_ScrollItem(Enum.EQUIPMENT_ITEM.PURCHASE);
        Instantiate_SplitItem("ID_SPLIT_EQUIPMENT");

        Reset_Position_Rally_Scroll();
    }
    void Instantiate_ScrollItem(Enum.EQUIPMENT_ITEM nItemKind, bool bADD = false)
    {
        // The grid is switched off while the clone is parented and placed, then switched back on
        // at the end.
        m_Equipment_Scroll_Grid.SetActive(false);

        Equipment_ScrollItem ScrollItem = Instantiate(m_Equipment_ScrollItem);
        ScrollItem.Initialize(nItemKind);

        ScrollItem.transform.parent = m_Equipment_Scroll_Grid.transform;
        // Count excludes the split header, and the +1 covers that header's row. For the first
        // equipment added, Count is 1, so the row lands at -2 × cellHeight, the third row after
        // the purchase entry and the header.
        if (bADD) { ScrollItem.transform.localPosition = new Vector3(0, m_Equipment_Scroll_Grid.GetComponent<UIGrid>().cellHeight * (-(m_lstEquipment_ScrollItem.Count + 1)), 0); }
        else { ScrollItem.transform.localPosition = new Vector3(0, 0, 0); }

        ScrollItem.transform.localScale = new Vector3(1, 1, 1);
        ScrollItem.gameObject.SetActive(true);

        m_lstEquipment_ScrollItem.Add(ScrollItem);

        m_Equipment_Scroll_Grid.SetActive(true);
    }


    void Instantiate_SplitItem(string Lang_ID)
    {
        m_Equipment_Scroll_Grid.SetActive(false);

        Equipment_ScrollItem ScrollItem = Instantiate(m_Equipment_ScrollItem);
        ScrollItem.Initialize_Split(Lang_ID);

        ScrollItem.transform.parent = m_Equipment_Scroll_Grid.transform;
        // Keeps the clone's own x and y but forces z to 0.
        ScrollItem.transform.localPosition = new Vector3(ScrollItem.transform.localPosition.x, ScrollItem.transform.localPosition.y, 0);
        ScrollItem.transform.localScale = new Vector3(1, 1, 1);
        ScrollItem.gameObject.SetActive(true);

        m_Equipment_Scroll_Grid.SetActive(true);

        m_lstEquipment_SplitItem.Add(ScrollItem);
    }

    void Reset_Position_Rally_Scroll()
    {
        UIPanel Panel = m_Equipment_Scroll_View.GetComponent<UIPanel>();
        // Every call springs the panel toward the same target at strength 6, so the list reopens
        // at a fixed scroll position.
        SpringPanel.Begin(Panel.cachedGameObject, new Vector3(0, 510f, 0), 6f);
    }

    

    void Load_ScrollItem()
    {
        // Only kinds with a level above 0 are listed. For kinds first seen in the same activation,
        // the order of these checks decides their row order.
        if (DataManager.Equipment_Data.nHelmet_LV > 0) { Evt_Purchase_Equipment(Enum.EQUIPMENT_ITEM.HELMET); }
        if (DataManager.Equipment_Data.nArmor_LV > 0) { Evt_Purchase_Equipment(Enum.EQUIPMENT_ITEM.ARMOR); }
        if (DataManager.Equipment_Data.nGloves_LV > 0) { Evt_Purchase_Equipment(Enum.EQUIPMENT_ITEM.GLOVES); }
        if (DataManager.Equipment_Data.nBoots_LV > 0) { Evt_Purchase_Equipment(Enum.EQUIPMENT_ITEM.BOOTS); }
        if (DataManager.Equipment_Data.nNecklace_LV > 0) { Evt_Purchase_Equipment(Enum.EQUIPMENT_ITEM.NECKLACE); }
        if (DataManager.Equipment_Data.nEarring_LV > 0) { Evt_Purchase_Equipment(Enum.EQUIPMENT_ITEM.EARRING); }
        if (DataManager.Equipment_Data.nRing_LV > 0) { Evt_Purchase_Equipment(Enum.EQUIPMENT_ITEM.RING); }
    }

    void Update_ScrollItem()
    {
        for (int i = 0; i < m_lstEquipment_ScrollItem.Count; i++) { m_lstEquipment_ScrollItem[i].Req_Update_GUI(); }
    }
}
