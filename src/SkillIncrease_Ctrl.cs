/*
 * Builds a scrolling list of upgrade rows under a grid, with header rows separating the groups.
 * Initialize must run first: it creates both lists, clones the template once per row in a fixed
 * order, then hides the template and the controller. Each purchasable row gets a callback into
 * Evt_Update_ScrollItem, so any row can trigger a redraw of every purchasable row. Header rows
 * live in their own list and are touched only by Reset_Language. Showing the controller refreshes
 * the rows and springs the scroll panel to a set offset before activating.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillIncrease_Ctrl : MonoBehaviour
{
    [Header("Scroll Object")]
    public GameObject m_Skill_Scroll_View;
    public GameObject m_Skill_Scroll_Grid;
    public IncreaseSkill_ScrollItem m_Skill_ScrollItem;
    /// <summary>
    /// Both lists stay null until Initialize, so Reset_Language or a refresh called earlier throws
    /// a NullReferenceException.
    /// </summary>
    List<IncreaseSkill_ScrollItem> m_lstSkill_ScrollItem;              // 목록
    List<IncreaseSkill_ScrollItem> m_lstSkill_SplitItem;                // 해당 구분 항목

    /// <summary>
    /// Calling this a second time would add a second full set of clones to the grid, because
    /// existing children are never removed.
    /// </summary>
    public void Initialize()
    {
        m_lstSkill_ScrollItem = new List<IncreaseSkill_ScrollItem>();
        m_lstSkill_SplitItem = new List<IncreaseSkill_ScrollItem>();

        Init_SwordIncrease_Scroll();

        // The template is hidden only after every clone exists; each clone was activated on its
        // own, so they stay visible.
        m_Skill_ScrollItem.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    public void Reset_Language()
    {
        // Purchasable rows use Init_Language and headers use Init_SplitLanguage, which is why the
        // two kinds are kept in separate lists.
        for (int nLstIDX = 0; nLstIDX < m_lstSkill_ScrollItem.Count; nLstIDX++)
            m_lstSkill_ScrollItem[nLstIDX].Init_Language();

        for (int nLstIDX = 0; nLstIDX < m_lstSkill_SplitItem.Count; nLstIDX++)
            m_lstSkill_SplitItem[nLstIDX].Init_SplitLanguage();
    }

    /// <summary>
    /// 해당 상점 보이기
    /// </summary>
    public void Req_Activate_Ctrl()
    {
        // Rows are redrawn while still hidden, so the panel never shows stale values on the frame
        // it appears.
        Update_ScrollItem();
        Reset_Position_Rally_Scroll();                  // 스크롤 위치 재정리
        gameObject.SetActive(true);
    }
    /// <summary>
    /// 해당 상점 숨기기
    /// </summary>
    public void Req_Deactivate_Ctrl()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 새로고침
    /// </summary>
    public void Req_Update_ScrollItem()
    {
        Update_ScrollItem();
    }

    #region Event

    /// <summary>
    /// This is handed to every purchasable row as its callback; it redraws all rows, not only the
    /// row that raised it.
    /// </summary>
    void Evt_Update_ScrollItem()
    {
        Update_ScrollItem();
    }

    #endregion

    #region Scroll 관련

    /// <summary>
    /// (검의 능력 업그레이드) 스크롤 초기화 : 스크롤에 넣어줘야할 항목을 넣어준다.
    /// </summary>
    void Init_SwordIncrease_Scroll()
    {
        // Skill_Scroll_Grid Object를 미리 활성화 시킨상태여야 한다.
        m_Skill_Scroll_Grid.SetActive(true);

        // 추가한 스킬들
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.GET_ABRASIVE, Enum.POINT.GOLD);
        // Call order sets the order in which rows are parented to the grid: one purchasable row,
        // this header, eight rows, a second header, then five rows.
        Instantiate_SplitItem("ID_SPLIT_FUNC_INCREASE");
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.JEWEL_CAPACITY_MAX, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.JEWEL_RECHARGE_TIME, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.JEWEL_DROP_NUMBER_MAX, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.JEWEL_GROWTH_RATE, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.JEWEL_HOLE_CNT, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.SWORD_FORGE_RATE, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.HUNT_ATTACK_2, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.ATTACK_ALL, Enum.POINT.GOLD);
        Instantiate_SplitItem("ID_SPLIT_AUTO_INCREASE");
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.SWORD_AUTO_FORGE, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.JEWEL_AUTO_DROP, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.SWORD_AUTO_HUNT, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET, Enum.POINT.ABRASIVE);

        Reset_Position_Rally_Scroll();
    }

    void Instantiate_ScrollItem(Enum.INCREASE_ITEM nItemKind, Enum.POINT nPriceKind)
    {
        // The clone is activated explicitly below, so it shows whatever the template's active
        // state was when it was cloned.
        IncreaseSkill_ScrollItem NewObj = GameObject.Instantiate(m_Skill_ScrollItem);
        NewObj.Initialize(nItemKind, nPriceKind, Evt_Update_ScrollItem);
        // Assigning transform.parent keeps the world pose, so the local values change relative to
        // the grid and are corrected on the next lines.
        NewObj.transform.parent = m_Skill_Scroll_Grid.transform;
        // X and Y are kept and Z is forced to 0; positions are still set after the parent
        // change.
        NewObj.transform.localPosition = new Vector3(NewObj.transform.localPosition.x, NewObj.transform.localPosition.y, 0);
        // Undoes any scale the reparenting introduced, so every row matches the grid's scale.
        NewObj.transform.localScale = new Vector3(1, 1, 1);
        NewObj.gameObject.SetActive(true);
        m_lstSkill_ScrollItem.Add(NewObj);
    }
    /// <summary>
    /// Headers take only a language key and no callback, and they go into the split list, so
    /// Update_ScrollItem never redraws them.
    /// </summary>
    void Instantiate_SplitItem(string Lang_ID)
    {
        IncreaseSkill_ScrollItem NewObj = GameObject.Instantiate(m_Skill_ScrollItem);
        NewObj.Initialize_Split(Lang_ID);
        NewObj.transform.parent = m_Skill_Scroll_Grid.transform;
        NewObj.transform.localPosition = new Vector3(NewObj.transform.localPosition.x, NewObj.transform.localPosition.y, 0);
        NewObj.transform.localScale = new Vector3(1, 1, 1);
        NewObj.gameObject.SetActive(true);
        m_lstSkill_SplitItem.Add(NewObj);
    }

    /// <summary>
    /// 스크롤 위치 재정리
    /// </summary>
    void Reset_Position_Rally_Scroll()
    {
        UIPanel scrollPanel = m_Skill_Scroll_View.GetComponent<UIPanel>();

        // NGUI's SpringPanel animates the panel toward local position (0, 510, 0) with strength 6;
        // the same target is used after building and on each activation.
        SpringPanel.Begin(scrollPanel.cachedGameObject, (new Vector3(0, 510, 0)), 6);
    }

    /// <summary>
    /// 스크롤에 쌓여진 항목 업데이트 
    /// </summary>
    void Update_ScrollItem()
    {
        // A single row's purchase callback reaches this loop, so every row redraws, for example
        // after a price or currency change.
        for (int nLstIDX = 0; nLstIDX < m_lstSkill_ScrollItem.Count; nLstIDX++)
            m_lstSkill_ScrollItem[nLstIDX].Req_Update_GUI();

        // 상점 구분 항목은 업데이트 시키지 않음.
    }

    #endregion
}
