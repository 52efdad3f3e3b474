/*
 * Shows and hides the sword upgrade screen and its review prompt. The prompt opens only while the
 * sword level is in a fixed band and AddOnDataManager.bREVIEW is still false. Opening the prompt
 * sets that flag, so this method does not show it again, whichever way the prompt is closed.
 */
using UnityEngine;

public class SwordGUI_Ctrl : MonoBehaviour
{
    //=====[ GUI MANAGER ]
    [Header("Reperence Class")]
    public GUIManager                    m_cGUIManager;
    
    //====================================
    //          PUBLIC 변수
    //====================================
    //-------------------------------------------------
    [Header("Gui Object")]
    public GameObject                    m_objReviewWnd;

    //-------------------------------------------------
    [Header("Language Labels")]
    public UILabel                       m_lbReview;
    public UILabel                       m_lbBtnYes;
    public UILabel                       m_lbBtnNo;

    //====================================
    //          PUBLIC 함수
    //====================================
    //-------------------------------------------------
    public void Initialize()
    {
        // The review window starts hidden before the screen is first shown.
        m_objReviewWnd.SetActive(false);
        Init_Language();
        gameObject.SetActive(false);
    }

    //-------------------------------------------------
    public void Init_Language()
    {
        m_lbReview.text = Language_Data.Req_Get_Language_GUI("ID_WND_REVIEW");
        m_lbBtnYes.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
        m_lbBtnNo.text  = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_NO");
    }

    //-------------------------------------------------
    public void Req_Activate_Ctrl()        // UI 초기화
    {
        gameObject.SetActive(true);
    }

    //-------------------------------------------------
    public void Req_Deactivate_Ctrl()
    {
        Deactivate_Ctrl();
    }

    //-------------------------------------------------
    public void Req_BackKey()
    {
        // The back key only closes the review window; when that window is closed, nothing happens
        // here.
        if (m_objReviewWnd.active)
        {
            m_objReviewWnd.SetActive(false);
        }
    }

    //-------------------------------------------------
    // 리뷰 창 활성화 요청
    public void Req_Activate_ReviewWnd()
    {
        if (AddOnDataManager.bREVIEW)
        {
            return;
        }

        // The band runs from REVIEW_LEVEL up to 12 inclusive; for example, with REVIEW_LEVEL 10,
        // levels 10 to 12 qualify and 13 does not.
        if (DataManager.Sword_Value.nLevel >= DataManager.REVIEW_LEVEL && DataManager.Sword_Value.nLevel < 13)
        {
            // The flag is set when the prompt opens, not when it is answered, so it is asked once
            // whichever button is pressed.
            AddOnDataManager.bREVIEW = true;
            m_objReviewWnd.SetActive(true);
        }
    }

    // 리뷰 YES
    public void Evt_Btn_Review_YES()
    {
        // Yes opens the store page and also closes the prompt.
        Application.OpenURL("https://store.example/apps/details?id=com.example.swordgame");
        m_objReviewWnd.SetActive(false);
    }

    // 리뷰 NO
    public void Evt_Btn_Review_NO()
    {
        m_objReviewWnd.SetActive(false);
    }

    //-------------------------------------------------
    void Deactivate_Ctrl()                // UI 끄기
    {
        gameObject.SetActive(false);
    }
}
