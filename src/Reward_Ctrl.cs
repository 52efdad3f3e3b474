/*
 * Builds a fixed reward list under a scroll grid, created once in Initialize: a sword header with
 * seven sword-level entries, then a jewel header with six jewel-level entries. Headers and entries
 * sit in separate lists, so language resets call the matching init and only entries are updated.
 * Req_Update_ScrollItem updates every entry and reports whether any of them returned true.
 * Activation only resets the scroll position and shows the panel, and entry values change only
 * through that update call.
 */
using UnityEngine;
using System.Collections.Generic;


public class Reward_Ctrl : MonoBehaviour
{
    [Header("Scroll Object")]
    public GameObject m_Reward_Scroll_View;
    public GameObject m_Reward_Scroll_Grid;
    public Reward_ScrollItem m_Reward_ScrollItem;

    List<Reward_ScrollItem> m_lstRewardScrollItem;
    List<Reward_ScrollItem> m_lstRewardSplitItem;


    public void Initialize()
    {
        m_lstRewardScrollItem = new List<Reward_ScrollItem>();
        m_lstRewardSplitItem = new List<Reward_ScrollItem>();
        // The template is hidden before cloning, so each clone inherits the inactive state until
        // it is switched on after placement.
        m_Reward_ScrollItem.gameObject.SetActive(false);

        Init_Reward_Scroll();

        this.gameObject.SetActive(false);
    }

    public void Reset_Language()
    {
        for (int i = 0; i < m_lstRewardScrollItem.Count; i++) { m_lstRewardScrollItem[i].Init_Language(); }
        for (int i = 0; i < m_lstRewardSplitItem.Count; i++) { m_lstRewardSplitItem[i].Init_SplitLanguage(); }
    }

    public void Req_Activate_Ctrl()
    {
        Reset_Position_Rally_Scroll();
        this.gameObject.SetActive(true);
    }
    public void Req_Deactivate_Ctrl() { this.gameObject.SetActive(false); }

    /// <summary>
    /// Public access to the entry update; true means at least one entry returned true from
    /// Req_Update_Value.
    /// </summary>
    public bool Req_Update_ScrollItem() { return Update_ScrollItem(); }


    /// <summary>
    /// Each header is created immediately before the entries of its group, so creation order pairs
    /// every header with its levels.
    /// </summary>
    void Init_Reward_Scroll()
    {
        m_Reward_Scroll_Grid.SetActive(true);

        Instantiate_SplitItem("ID_MAIN_SWORD_UPGRADE");
        Instantiate_ScrollItem(Enum.REWARD_ITEM.SWORD_LV_10);
        Instantiate_ScrollItem(Enum.REWARD_ITEM.SWORD_LV_15);
        Instantiate_ScrollItem(Enum.REWARD_ITEM.SWORD_LV_20);
        Instantiate_ScrollItem(Enum.REWARD_ITEM.SWORD_LV_25);
        Instantiate_ScrollItem(Enum.REWARD_ITEM.SWORD_LV_30);
        Instantiate_ScrollItem(Enum.REWARD_ITEM.SWORD_LV_40);
        Instantiate_ScrollItem(Enum.REWARD_ITEM.SWORD_LV_50);

        Instantiate_SplitItem("ID_MAIN_JEWEL_UPGRADE");
        Instantiate_ScrollItem(Enum.REWARD_ITEM.JEWEL_LV_5);
        Instantiate_ScrollItem(Enum.REWARD_ITEM.JEWEL_LV_7);
        Instantiate_ScrollItem(Enum.REWARD_ITEM.JEWEL_LV_10);
        Instantiate_ScrollItem(Enum.REWARD_ITEM.JEWEL_LV_13);
        Instantiate_ScrollItem(Enum.REWARD_ITEM.JEWEL_LV_15);
        Instantiate_ScrollItem(Enum.REWARD_ITEM.JEWEL_LV_17);

        Reset_Position_Rally_Scroll();
    }


    /// <summary>
    /// Every entry starts at the grid origin and is added to the entry list that the update and
    /// language reset walk.
    /// </summary>
    void Instantiate_ScrollItem(Enum.REWARD_ITEM nItemKind)
    {
        Reward_ScrollItem ScrollItem = Instantiate(m_Reward_ScrollItem);
        ScrollItem.Initialize(nItemKind);

        ScrollItem.transform.parent = m_Reward_Scroll_Grid.transform;
        ScrollItem.transform.localPosition = new Vector3(0, 0, 0);
        ScrollItem.transform.localScale = new Vector3(1, 1, 1);
        ScrollItem.gameObject.SetActive(true);

        m_lstRewardScrollItem.Add(ScrollItem);
    }

    /// <summary>
    /// The header is initialized from a language ID and is kept only in the header list, so it is
    /// never passed to Req_Update_Value.
    /// </summary>
    void Instantiate_SplitItem(string Lang_ID)
    {
        Reward_ScrollItem ScrollItem = Instantiate(m_Reward_ScrollItem);
        ScrollItem.Initialize_Split(Lang_ID);

        ScrollItem.transform.parent = m_Reward_Scroll_Grid.transform;
        ScrollItem.transform.localPosition = new Vector3(ScrollItem.transform.localPosition.x, ScrollItem.transform.localPosition.y, 0);
        ScrollItem.transform.localScale = new Vector3(1, 1, 1);
        ScrollItem.gameObject.SetActive(true);

        m_lstRewardSplitItem.Add(ScrollItem);
    }

    void Reset_Position_Rally_Scroll()
    {
        UIPanel Panel = m_Reward_Scroll_View.GetComponent<UIPanel>();
        // Same target and strength on every call, so each opening starts from one fixed scroll
        // position.
        SpringPanel.Begin(Panel.cachedGameObject, new Vector3(0, 510f, 0), 6f);
    }

    /// <summary>
    /// Every entry is updated even after one returns true, so none is skipped. The result is true
    /// if at least one returned true.
    /// </summary>
    bool Update_ScrollItem()
    {
        bool bRetVal = false;

        for (int i = 0; i < m_lstRewardScrollItem.Count; i++) { if (m_lstRewardScrollItem[i].Req_Update_Value()) { bRetVal = true; } }

        return bRetVal;
    }
}
