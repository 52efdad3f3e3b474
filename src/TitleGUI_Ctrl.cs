/*
 * Runs the title screen. It fills its labels from Language_Data and, on Start, sends a player who
 * has not finished the story to the story screen and any other player to sword upgrade plus the
 * tutorial, then hides itself. The black texture is switched on in Initialize while the screen
 * itself stays hidden until Req_Activate_Ctrl.
 */
using UnityEngine;

public class TitleGUI_Ctrl : MonoBehaviour
{
    //=====[ GUI MANAGER ]
    [Header("Reperence Class")]
    public GUIManager                    m_cGUIManager;
    public Sound_Manager                m_cSound_Manager;

    //=====[ OBJECT ]
    [Header("Object")]
    public GameObject                    m_objTexBlack;

    //=====[ LABEL ]
    [Header("Language Labels")]
    public UILabel                       m_lbTitle;
    public UILabel                       m_lbBtnStart;
    public UILabel                       m_lbCloud;

    //====================================
    //          PUBLIC 함수
    //====================================
    //-------------------------------------------------
    public void Initialize()
    {
        Init_Language();
        m_objTexBlack.SetActive(true);
        gameObject.SetActive(false);
    }

    //-------------------------------------------------
    public void Init_Language()
    {
        m_lbTitle.text      = Language_Data.Req_Get_Language_GUI("ID_TITLE_1");
        m_lbBtnStart.text = Language_Data.Req_Get_Language_GUI("ID_START");
        // The warning prefix and the cloud message are joined with ": ".
        m_lbCloud.text      = Language_Data.Req_Get_Language_GUI("ID_WARNING") + ": " + Language_Data.Req_Get_Language_GUI("ID_MSG_DATA_CLOUD");
    }

    //-------------------------------------------------
    public void Req_Activate_Ctrl()                        // UI 초기화
    {
        gameObject.SetActive(true);
    }

    //====================================
    //          EVENT BUTTON
    //====================================
    //-------------------------------------------------
    public void Evt_Btn_GameStart()
    {
        // bStoryDone is set by StoryGUI_Ctrl when the story ends or is skipped, so only the first
        // start shows the story.
        if (DataManager.Tutorial.bStoryDone == false)
        {
            m_cGUIManager.Req_Activate_Story();
        }
        else
        {
            m_cGUIManager.Req_Activate_Sword_Upgrade();
            m_cGUIManager.Req_Activate_Tutorial();
        }

        // The screen hides itself only after the next screen has been requested.
        Deactivate_Ctrl();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    public void Evt_Sword_Effect()
    {
        // Plays through the assigned m_cSound_Manager, while the Start button's click uses
        // Sound_Manager.instance.
        m_cSound_Manager.Req_Play_Sound(Enum.SOUND.ATTACK);
    }

    //====================================
    //          PRIVATE 함수
    //====================================
    //-------------------------------------------------
    void Deactivate_Ctrl()                            // UI 끄기
    {
        gameObject.SetActive(false);
    }
}
