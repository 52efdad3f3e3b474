/*
 * Remembers the game state that was active when the sword view opened and hands it back to
 * GUIManager when the player leaves, so the return goes to that state.
 */
using UnityEngine;

// 칼 뷰 GUI 컨트롤러
public class SwordViewGUI_Ctrl : MonoBehaviour
{

    //=====[ GUI MANAGER ]
    [Header("Reperence Class")]
    public GUIManager                    m_cGUIManager;

    //이전 배틀 상태로 돌아가기
    private DataManager.GAME_STATE        m_nGameState;

    //====================================
    //          PUBLIC 함수
    //====================================
    //-------------------------------------------------
    public void Initialize()
    {
        gameObject.SetActive(false);
    }

    //-------------------------------------------------
    public void Req_Activate_Ctrl()        // UI 초기화
    {
        // Captured on every opening, so Evt_Btn_Main returns to the state from the latest opening;
        // Req_Deactivate_Ctrl hides the view without using it.
        m_nGameState = DataManager.m_nGameState;
        gameObject.SetActive(true);
    }

    //-------------------------------------------------
    public void Req_Deactivate_Ctrl()    // UI 끄기
    {
        Deactivate_Ctrl();
    }

    // 메인화면 버튼
    public void Evt_Btn_Main()
    {
        m_cGUIManager.Evt_Close_SwordView(m_nGameState);
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    //-------------------------------------------------
    void Deactivate_Ctrl()    // UI 끄기
    {
        gameObject.SetActive(false);
    }
}
