/*
 * Steps through an array of cut scenes for the story intro, resuming at the current index each
 * time it opens. When the story ends or is skipped, it hands over to the sword upgrade screen and
 * the tutorial. m_nCutNum is shared by the Next button and the cut-scene end callback, and both
 * move it to the following scene. Finishing or skipping marks the story done in
 * DataManager.Tutorial.
 */
using UnityEngine;

public class StoryGUI_Ctrl : MonoBehaviour 
{
    //=====[ GUI MANAGER ]
    [Header("Reperence Class")]
    public GUIManager                    m_cGUIManager;

    //=====[ CUT OBJECT ]
    [Header("CUT OBJECT")]
    public CutSecne_Object[]             m_arrCutScenes;
    private int                            m_nCutNum;

    //====================================
    //          PUBLIC 함수
    //====================================
    //-------------------------------------------------
    public void Initialize()
    {
        m_nCutNum = 0;
        for (int i = 0; i < m_arrCutScenes.Length; i++)
        {
            // Each scene receives its array index, the same kind of value Evt_CutScene_End takes.
            m_arrCutScenes[i].Initialize(i);
        }
        gameObject.SetActive(false);
    }
    
    //-------------------------------------------------
    public void Req_Activate_Ctrl()                     // UI 초기화
    {
        Sound_Manager.instance.Req_Play_Music(Enum.MUSIC.STORY);
    
        // Only the current scene is activated, and m_nCutNum is reset only in Initialize, so
        // reopening resumes at the same scene.
        m_arrCutScenes[m_nCutNum].Req_Activate();
    
        gameObject.SetActive(true);
    }

    //====================================
    //          EVENT BUTTON
    //====================================
    //-------------------------------------------------
    // 스킵
    public void Evt_Btn_Skip()
    {
        Deactivate_Ctrl();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    //-------------------------------------------------
    // 다음 버튼
    public void Evt_Btn_Next()
    {

        // 다음 씬으로 넘기기
        if (m_nCutNum < m_arrCutScenes.Length - 1)
        {
            m_nCutNum++;

            // A scene already activated by an end callback is not restarted.
            if (!m_arrCutScenes[m_nCutNum].gameObject.active)
            {
                m_arrCutScenes[m_nCutNum].Req_Activate();
            }
        }
        else
        {    
            // 게임 진행
            Deactivate_Ctrl();
        }
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    //-------------------------------------------------
    // 컷씬 애니메이션 끝
    public void Evt_CutScene_End(int nIDX)
    {
        // With three scenes, ending scene 0 activates scene 1 and sets m_nCutNum to 1, while
        // ending scene 2 does nothing. A scene that Next already activated is skipped here.
        if (nIDX < m_arrCutScenes.Length - 1)
        {
            if (!m_arrCutScenes[nIDX + 1].gameObject.active)
            {
                m_arrCutScenes[nIDX + 1].Req_Activate();
                m_nCutNum = nIDX + 1;
            }
        }
    }

    //====================================
    //          PRIVATE 함수
    //====================================
    //-------------------------------------------------
    void Deactivate_Ctrl()
    {
        // The flag is set before switching screens, so the title screens' Start later goes
        // straight to sword upgrade.
        DataManager.Tutorial.bStoryDone = true;
        m_cGUIManager.Req_Activate_Sword_Upgrade();
        m_cGUIManager.Req_Activate_Tutorial();

        gameObject.SetActive(false);
    }
}
