/*
 * Fills a scrolling grid with upgrade rows split into groups by header rows, and shows or hides
 * that grid as one panel. Initialize creates the two lists, clones the template once per row in a
 * fixed order, then hides the template and the controller. Purchasable rows call back into
 * Evt_Update_ScrollItem, which redraws all purchasable rows. A redraw happens only through
 * activation or one of those callbacks. Headers are refreshed only when the language is reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwordIncerase_Ctrl : MonoBehaviour
{
    [Header("Scroll Object")]
    public GameObject m_Increase_Scroll_View;
    public GameObject m_Increase_Scroll_Grid;
    public IncreaseSword_ScrollItem m_Increase_ScrollItem;
    /// <summary>
    /// Holds purchasable rows only; both lists are null until Initialize runs, so any earlier
    /// iteration throws.
    /// </summary>
    List<IncreaseSword_ScrollItem> m_lstIncrease_ScrollItem;             // 목록
    List<IncreaseSword_ScrollItem> m_lstIncrease_SplitItem;               // 해당 구분 항목

    /// <summary>
    /// It must run exactly once; a repeat call would stack a second set of clones under the grid.
    /// </summary>
    public void Initialize()
    {
        m_lstIncrease_ScrollItem = new List<IncreaseSword_ScrollItem>();
        m_lstIncrease_SplitItem = new List<IncreaseSword_ScrollItem>();

        Init_SwordIncrease_Scroll();

        m_Increase_ScrollItem.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 리소스 탑재시 다국어 항목 리셋 하기
    /// </summary>
    public void Reset_Language()
    {
        // Headers need Init_SplitLanguage instead of Init_Language, so each list is walked with
        // its own method.
        for (int nLstIDX = 0; nLstIDX < m_lstIncrease_ScrollItem.Count; nLstIDX++)
            m_lstIncrease_ScrollItem[nLstIDX].Init_Language();

        for (int nLstIDX = 0; nLstIDX < m_lstIncrease_SplitItem.Count; nLstIDX++)
            m_lstIncrease_SplitItem[nLstIDX].Init_SplitLanguage();
    }

    /// <summary>
    /// 해당 상점 보이기
    /// </summary>
    public void Req_Activate_Ctrl()
    {
        // The redraw happens before activation, so the first visible frame already shows current
        // values.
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

    #region Event

    /// <summary>
    /// Every purchasable row holds this as its callback, so one row's change redraws the whole
    /// list.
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
        // Increase_Scroll_Grid Object를 미리 활성화 시킨상태여야 한다.
        m_Increase_Scroll_Grid.SetActive(true);

        // 추가한 스킬들
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.DOUBLE_GOLD, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.DOUBLE_EXP, Enum.POINT.GOLD);
        // The sequence here sets the grid order: two rows, a header, five rows, a second header,
        // then five rows.
        Instantiate_SplitItem("ID_SPLIT_BASIC_INCREASE");
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.DAMAGE, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.CRITICAL_DMG, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.CRITICAL_RATE, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.STAMINA, Enum.POINT.GOLD);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.RANGE, Enum.POINT.GOLD);
        Instantiate_SplitItem("ID_SPLIT_EXTRA_INCREASE");
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.EXTRA_DAMAGE, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.EXTRA_CRITICAL_DMG, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.EXTRA_CRITICAL_RATE, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.EXTRA_STAMINA, Enum.POINT.ABRASIVE);
        Instantiate_ScrollItem(Enum.INCREASE_ITEM.EXTRA_RANGE, Enum.POINT.ABRASIVE);


        // Springs the freshly filled panel to its starting offset.
        Reset_Position_Rally_Scroll();
    }

    void Instantiate_ScrollItem(Enum.INCREASE_ITEM nItemKind, Enum.POINT nPriceKind)
    {
        // Each row is a copy of the template and is activated below, whatever the template's state
        // was when it was cloned.
        IncreaseSword_ScrollItem NewObj = GameObject.Instantiate(m_Increase_ScrollItem);
        NewObj.Initialize(nItemKind, nPriceKind, Evt_Update_ScrollItem);
        // Reparenting through transform.parent keeps the world pose, so the local position and
        // scale need the corrections that follow.
        NewObj.transform.parent = m_Increase_Scroll_Grid.transform;
        // X and Y are kept and Z becomes 0, applied after the parent change.
        NewObj.transform.localPosition = new Vector3(NewObj.transform.localPosition.x, NewObj.transform.localPosition.y, 0);
        // Restores unit scale after reparenting, so rows match the grid.
        NewObj.transform.localScale = new Vector3(1, 1, 1);
        NewObj.gameObject.SetActive(true);
        m_lstIncrease_ScrollItem.Add(NewObj);
    }
    void Instantiate_SplitItem(string Lang_ID)
    {
        // Header rows get a language key and no callback and are stored apart, so redraws skip
        // them.
        IncreaseSword_ScrollItem NewObj = GameObject.Instantiate(m_Increase_ScrollItem);
        NewObj.Initialize_Split(Lang_ID);
        NewObj.transform.parent = m_Increase_Scroll_Grid.transform;
        NewObj.transform.localPosition = new Vector3(NewObj.transform.localPosition.x, NewObj.transform.localPosition.y, 0);
        NewObj.transform.localScale = new Vector3(1, 1, 1);
        NewObj.gameObject.SetActive(true);
        m_lstIncrease_SplitItem.Add(NewObj);
    }

    /// <summary>
    /// 스크롤 위치 재정리
    /// </summary>
    void Reset_Position_Rally_Scroll()
    {
        UIPanel scrollPanel = m_Increase_Scroll_View.GetComponent<UIPanel>();

        // Animates the panel with NGUI's SpringPanel toward local (0, 510, 0) at strength 6, the
        // same target used right after building.
        SpringPanel.Begin(scrollPanel.cachedGameObject, (new Vector3(0, 510, 0)), 6);
    }

    /// <summary>
    /// 스크롤에 쌓여진 항목 업데이트 
    /// </summary>
    void Update_ScrollItem()
    {
        // Every purchasable row redraws here, whether the trigger was activation or a single row's
        // callback.
        for (int nLstIDX = 0; nLstIDX < m_lstIncrease_ScrollItem.Count; nLstIDX++)
            m_lstIncrease_ScrollItem[nLstIDX].Req_Update_GUI();

        // 상점 구분 항목은 업데이트 시키지 않음.
    }

    #endregion
}
