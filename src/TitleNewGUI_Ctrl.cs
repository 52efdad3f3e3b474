/*
 * Runs the same start flow as TitleGUI_Ctrl. It also shows either a Korean or a non-Korean title
 * object based on AddOnDataManager.nLANGUAGE and builds a season subtitle. Init_Language sets both
 * title objects and all four labels on every call, so rerunning it applies a language change.
 */
using UnityEngine;

public class TitleNewGUI_Ctrl : MonoBehaviour
{
    //=====[ GUI MANAGER ]
    [Header("Reperence Class")]
    public GUIManager                    m_cGUIManager;
    public Sound_Manager                 m_cSound_Manager;

    //=====[ OBJECT ]
    [Header("Object")]
    public GameObject                    m_objTexBlack;

    public GameObject                    m_objTitleKor;
    public GameObject                    m_objTitleEx;

    //=====[ LABEL ]
    [Header("Language Labels")]
    public UILabel                       m_lbTitle;
    public UILabel                       m_lbSubTitle;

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
        // Korean shows m_objTitleKor, and every other language shows m_objTitleEx. Both objects
        // are set on each call, so only one stays visible after a switch.
        switch(AddOnDataManager.nLANGUAGE)
        {
            case SystemLanguage.Korean:
                m_objTitleKor.SetActive(true);
                m_objTitleEx.SetActive(false);
                break;

            default:
                m_objTitleKor.SetActive(false);
                m_objTitleEx.SetActive(true);
                break;
        }


        m_lbTitle.text        = Language_Data.Req_Get_Language_GUI("ID_TITLE_1");
        // With a season word S and a subtitle T, the result is "S 1:T", with a space before the 1
        // and none after the colon.
        m_lbSubTitle.text    = Language_Data.Req_Get_Language_GUI("ID_SEASON") + " 1:" + Language_Data.Req_Get_Language_GUI("ID_SUBTITLE");

        m_lbBtnStart.text    = Language_Data.Req_Get_Language_GUI("ID_START");
        m_lbCloud.text        = Language_Data.Req_Get_Language_GUI("ID_WARNING") + ": " + Language_Data.Req_Get_Language_GUI("ID_MSG_DATA_CLOUD");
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
        // A player who has not finished the story goes to it; anyone else skips straight to sword
        // upgrade and the tutorial.
        if (DataManager.Tutorial.bStoryDone == false)
        {
            m_cGUIManager.Req_Activate_Story();
        }
        else
        {
            m_cGUIManager.Req_Activate_Sword_Upgrade();
            m_cGUIManager.Req_Activate_Tutorial();
        }

        // The title hides itself only after the next screen has been requested.
        Deactivate_Ctrl();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    public void Evt_Sword_Sound()
    {
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.ATTACK);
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
