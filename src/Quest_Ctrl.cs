/*
 * Manages the quest list and its collect-all button. Initialize hides the template and the panel,
 * then creates one entry per row of Table_Data.m_lstQuest, bound by row index. While the panel is
 * active, OnGUI refreshes every entry and recomputes the claimable total on each GUI event, which
 * also enables or disables the collect-all button. The collect-all handler claims on every entry
 * and counts presses toward an ad request.
 */
using UnityEngine;
using System.Collections.Generic;

public class Quest_Ctrl : MonoBehaviour
{
    [Header("Reperence Class")]
    public AD_Manager m_cAD_Manager;

    [Header("Scroll Object")]
    public GameObject m_Quest_Scroll_View;
    public GameObject m_Quest_Scroll_Grid;
    public Quest_ScrollItem m_Quest_ScrollItem;

    [Header("GUI")]
    public UIButton m_btnGetPointAll;
    public UILabel m_lbPointTotal;

    List<Quest_ScrollItem> m_lstQuestScrollItem;

    /// <summary>
    /// Counts collect-all presses made while ads are not skipped. It returns to 0 on Initialize or
    /// when it reaches 5.
    /// </summary>
    int m_n5SecondAd_Cnt;

    [Header("Language Label")]
    public UILabel m_lbBtnGetAll;

    public void Initialize()
    {
        m_n5SecondAd_Cnt = 0;
        m_lstQuestScrollItem = new List<Quest_ScrollItem>();

        m_Quest_ScrollItem.gameObject.SetActive(false);
        this.gameObject.SetActive(false);

        Init_Language();
        Init_Quest_Scroll();
    }
    public void Init_Language()
    {
        m_lbBtnGetAll.text = Language_Data.Req_Get_Language_GUI("ID_MISSION_GET_ALL");
    }

    public void Reset_Language()
    {
        Init_Language();
        for (int i = 0; i < m_lstQuestScrollItem.Count; i ++ ) { m_lstQuestScrollItem[i].Reset_Language(); }
    }

    void OnGUI()
    {
        if (this.gameObject.active)
        {
            // Runs on every GUI event while shown, so the values and the button state follow quest
            // progress without outside calls.
            Update_ScrollItem();
            Get_PointTotal();
        }
    }

    public void Req_Activate_Ctrl()
    {
        // The values and total are refreshed before the panel is shown, so the first visible frame
        // already has current numbers.
        Update_ScrollItem();
        Reset_Position_Rally_Scroll();
        Get_PointTotal();
        
        this.gameObject.SetActive(true);
    }
    public void Req_Deactivate_Ctrl() { this.gameObject.SetActive(false); }

    public void Evt_Btn_GetPointAll()
    {
        for (int i = 0; i < m_lstQuestScrollItem.Count; i++) { m_lstQuestScrollItem[i].Req_BtnGetPoint_All(); }
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);

        if (!DataManager.Shop_Data.bAD_SKIP)
        {
            m_n5SecondAd_Cnt ++;
            // Every fifth counted press requests the ad and restarts the count: presses 1 to 4
            // only increment, and press 5 requests the ad and resets to 0. Presses made while
            // bAD_SKIP is set are not counted.
            if (m_n5SecondAd_Cnt >= 5) { m_n5SecondAd_Cnt = 0; m_cAD_Manager.Req_5Second_AD(); }
        }
    }

    void Init_Quest_Scroll()
    {
        m_Quest_Scroll_Grid.SetActive(true);
        // Entry i is bound to quest row i, so list order matches table order.
        for (int i = 0; i < Table_Data.m_lstQuest.Count; i++)
        {
            Quest_ScrollItem ScrollItem = Instantiate(m_Quest_ScrollItem);
            ScrollItem.Initialize(i);

            ScrollItem.transform.parent = m_Quest_Scroll_Grid.transform;
            ScrollItem.transform.localPosition = new Vector3(ScrollItem.transform.localPosition.x, ScrollItem.transform.localPosition.y, 0);
            ScrollItem.transform.localScale = new Vector3(1, 1, 1);
            ScrollItem.gameObject.SetActive(true);

            m_lstQuestScrollItem.Add(ScrollItem);
        }
        Reset_Position_Rally_Scroll();
    }

    void Reset_Position_Rally_Scroll()
    {
        UIPanel Panel = m_Quest_Scroll_View.GetComponent<UIPanel>();
        SpringPanel.Begin(Panel.cachedGameObject, new Vector3(0, 460f, 0), 6f);
    }

    void Update_ScrollItem()
    {
        for (int i = 0; i < m_lstQuestScrollItem.Count; i++) { m_lstQuestScrollItem[i].Req_Update_Value(); }
    }
    void Get_PointTotal()
    {
        int nPoint = 0;

        // Sums what each entry reports. Entries reporting 3, 0 and 2 show 5 and enable the button,
        // while a zero sum or an empty list disables it.
        for (int i = 0; i < m_lstQuestScrollItem.Count; i++) { nPoint += m_lstQuestScrollItem[i].Req_GetPointTotal(); }

        m_lbPointTotal.text = nPoint.ToString();
        if (nPoint > 0) { m_btnGetPointAll.isEnabled = true; }
        else { m_btnGetPointAll.isEnabled = false; }
    }
}
