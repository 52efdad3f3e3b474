/*
 * Runs the in-game settings page. It fills its labels from Language_Data, builds the language list
 * once, and toggles the sound and music flags held in DataManager.Setup_Data. It also redeems
 * typed coupon codes against Table_Data and walks the cloud save/load window through its states.
 * Initialize must run before the page first opens, because it fills the labels and spawns the
 * language items. Req_Activate_Ctrl then resets every sub-panel and the cloud state on each
 * opening. The private cloud state is shared by the button handlers and by Req_CloudSaveDone and
 * Req_CloudLoadDone, and LOAD_DONE is the only value that makes Done or closing the page quit the
 * application.
 */
using System;
using UnityEngine;

public class Setup_Ctrl : MonoBehaviour
{

    //====================================
    //          PRIVATE 변수
    //====================================
    private enum CLOUD_STATE
    {
        /// <summary>
        /// States of the cloud window: SAVE and LOAD ask for confirmation with OK and Cancel,
        /// SAVING and LOADING show a message with no buttons, and SAVE_DONE and LOAD_DONE show only
        /// Done. Only NONE, SAVE_DONE and LOAD_DONE are ever stored in m_nCloudState; the others
        /// are passed straight to Activate_CloudWnd.
        /// </summary>
        NONE,
        SAVE,
        LOAD,
        SAVE_DONE,
        LOAD_DONE,
        SAVING,
        LOADING,
    }


    //====================================
    //          PUBLIC 변수
    //====================================
    //=====[ INSTANCE ]
    [Header("Instance")]
    public static    Setup_Ctrl                instance;

    //=====[ REFERENCE ]
    [Header("Reperence Class")]
    public MainManager                         m_cMainManager;
    /// <summary>
    /// Used only by Music_Play_OnOFF; the button clicks elsewhere in this class go through
    /// Sound_Manager.instance instead.
    /// </summary>
    public Sound_Manager                       m_cSound_Manager;

    //=====[ OBJECT ]
    [Header("Object")]
    public GameObject                         m_objSetup;
    public GameObject                         m_objCredit;
    public GameObject                         m_objSound;
    public GameObject                         m_objLanguage;
    public GameObject                         m_objCoupon;
    public GameObject                         m_objCouponRewardAni;

    /// <summary>
    /// Set_IOS switches both button groups on and moves the common group to its parent's origin.
    /// </summary>
    public GameObject                         m_objCommon_Btns;
    public GameObject                         m_objAndroid_Btns;

    //=====[ GUI ]
    [Header("GUI")]
    public UITexture                         m_tex_Sound;
    public UITexture                         m_tex_Music;
    public UILabel                           m_lbCouponInput;                 // 입력한 쿠폰번호
    public UILabel                           m_lbCouponGold;                 // 쿠폰으로 획득한 골드
    public UILabel                           m_lbCouponAbrasive;                 // 쿠폰으로 획득한 숫돌
    public UILabel                           m_lbVersion;                     // 버전 정보

    //=====[ CLOUD WND ]
    [Header("CLOUD WND")]
    public GameObject                         m_objCloud_Wnd;
    /// <summary>
    /// Buttons inside the cloud window; Activate_CloudWnd sets all four of them for each state, so
    /// only that state's set is visible.
    /// </summary>
    public GameObject                         m_objCloud_SaveOK;
    public GameObject                         m_objCloud_LoadOK;
    public GameObject                         m_objCloud_CANCEL;
    public GameObject                         m_objCloud_DONE;
    /// <summary>
    /// Text replaced for each state by Activate_CloudWnd, unlike m_lbCloudMsg_Warn, which
    /// Init_Language fills once per call.
    /// </summary>
    public UILabel                           m_lbCloudMsg;

    //=====[ LABEL ]
    [Header("Language Label")]
    public UILabel                           m_lbSetupTitle;                 // 설정창 타이틀
    public UILabel                           m_lbBtnCloudSave;                 // 서버에 저장 버튼
    public UILabel                           m_lbBtnCloudLoad;                 // 서버로부터 로딩 버튼
    public UILabel                           m_lbBtnSoundSetup;                 // 사운드 설정 버튼
    public UILabel                           m_lbBtnLangSetup;                 // 언어 설정 버튼
    public UILabel                           m_lbBtnSound;                     // 사운드 버튼
    public UILabel                           m_lbBtnBGM;                     // 배경음 버튼
    public UILabel                           m_lbBtnReview;                     // 리뷰 버튼
    public UILabel                           m_lbBtnCoupon;                     // 쿠폰 버튼
    public UILabel                           m_lbBtnCredit;                     // 개발진 버튼
    public UILabel                           m_lbBtnQuitGame;                 // 게임 종료 버튼

    public UILabel                           m_lbBtnCouponTitle;                 // 쿠폰창 타이틀
    public UILabel                           m_lbBtnCouponInput;             // 쿠폰 입력 버튼
    public UILabel                           m_lbBtnCouponDone;                 // 쿠폰 입력 완료 버튼

    public UILabel                           m_LbBtnCloudSaveOK;             // 서버에 저장 버튼
    public UILabel                           m_LbBtnCloudLoadOK;             // 서버로부터 로딩 버튼
    public UILabel                           m_LbBtnCloudNo;                 // 취소 버튼
    public UILabel                           m_LbBtnCloudDone;                 // 완료 버튼

    public UILabel                           m_lbCloudMsg_Warn;                 // 클라우드 경고 메시지

    //=====[ SCROLL ]
    [Header("Scroll Object")]
    public GameObject                         m_Lang_Scroll_View;
    /// <summary>
    /// Parent of the spawned language items; m_Lang_ScrollItem below is the template cloned by
    /// Instantiate_ScrollItem and hidden once the list is built.
    /// </summary>
    public GameObject                         m_Lang_Scroll_Grid;
    public Language_ScrollItem             m_Lang_ScrollItem;

    //=====[ VALUE ]
    private CLOUD_STATE                     m_nCloudState;


    //====================================
    //          PUBLIC 함수
    //====================================
    //-------------------------------------------------
    public void Initialize()
    {
        // Init_Lang_Scroll adds five new items each time it runs, so repeated calls to Initialize
        // grow the list rather than rebuilding it.
        Set_IOS();
        Init_Language();
        Init_Lang_Scroll();

        m_nCloudState = CLOUD_STATE.NONE;

        // Keeps the first initialized Setup_Ctrl as the static instance; a later one still sets up
        // its own UI but does not replace it.
        if(instance == null)
        {
            instance = this;
        }
    }

    //-------------------------------------------------
    public void Init_Language()                     // 언어에 맞춰서 UI 텍스트 표시
    {
        // Each call reassigns all these labels from the current Language_Data strings, so
        // rerunning it refreshes the visible text after the language changes.
        m_lbSetupTitle.text                         = Language_Data.Req_Get_Language_GUI("ID_SETUP_TITLE");

        m_lbBtnCloudSave.text                         = Language_Data.Req_Get_Language_GUI("ID_SETUP_CLOUD_SAVE");
        m_lbBtnCloudLoad.text                         = Language_Data.Req_Get_Language_GUI("ID_SETUP_CLOUD_LOAD");

        // IOS
        m_lbBtnSound.text                             = Language_Data.Req_Get_Language_GUI("ID_SETUP_SOUND");
        m_lbBtnBGM.text                             = Language_Data.Req_Get_Language_GUI("ID_SETUP_BGM");
        m_lbBtnReview.text                             = Language_Data.Req_Get_Language_GUI("ID_SETUP_REVIEW");
        m_lbBtnCoupon.text                             = Language_Data.Req_Get_Language_GUI("ID_SETUP_COUPON");
        m_lbBtnCredit.text                            = Language_Data.Req_Get_Language_GUI("ID_SETUP_CREDIT");
        m_lbBtnQuitGame.text                        = Language_Data.Req_Get_Language_GUI("ID_SETUP_QUIT");

        // 쿠폰창
        m_lbBtnCouponTitle.text                     = Language_Data.Req_Get_Language_GUI("ID_SETUP_COUPON");
        m_lbBtnCouponInput.text                        = Language_Data.Req_Get_Language_GUI("ID_SETUP_COUPON_INPUT");
        m_lbBtnCouponDone.text                        = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");

        // 클라우드
        m_LbBtnCloudSaveOK.text                        = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
        m_LbBtnCloudLoadOK.text                     = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_OK");
        m_LbBtnCloudNo.text                            = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_NO");
        m_LbBtnCloudDone.text                        = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
        // The two warning strings are joined with a blank line between them.
        m_lbCloudMsg_Warn.text                        = Language_Data.Req_Get_Language_GUI("ID_MSG_CLOUD_WARN_1") + "\n\n" + Language_Data.Req_Get_Language_GUI("ID_MSG_CLOUD_WARN_2");

        // ANDROID
        m_lbBtnSoundSetup.text                         = Language_Data.Req_Get_Language_GUI("ID_SETUP_SOUNDSETTING");
        m_lbBtnLangSetup.text                          = Language_Data.Req_Get_Language_GUI("ID_SETUP_LANGSETTING");
    }

    //-------------------------------------------------
    public void Init_Lang_Scroll()                     // 언어설정 스크롤 초기화
    {
        m_Lang_Scroll_Grid.SetActive(true);

        // The device language only decides the order. Each branch adds the same five languages,
        // with the device's own first; for example, a Japanese device lists Japanese, Chinese,
        // Korean, English, Traditional Chinese.
        switch(Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                Instantiate_ScrollItem(SystemLanguage.Korean);
                Instantiate_ScrollItem(SystemLanguage.English);
                Instantiate_ScrollItem(SystemLanguage.Chinese);
                Instantiate_ScrollItem(SystemLanguage.Japanese);
                Instantiate_ScrollItem(SystemLanguage.ChineseTraditional);
                break;
            // Any other system language shows in English (Language_Data's fallback), so it lists
            // English first.
            case SystemLanguage.English:
            default:
                Instantiate_ScrollItem(SystemLanguage.English);
                Instantiate_ScrollItem(SystemLanguage.Korean);
                Instantiate_ScrollItem(SystemLanguage.Chinese);
                Instantiate_ScrollItem(SystemLanguage.Japanese);
                Instantiate_ScrollItem(SystemLanguage.ChineseTraditional);
                break;
            case SystemLanguage.Chinese:
                Instantiate_ScrollItem(SystemLanguage.Chinese);
                Instantiate_ScrollItem(SystemLanguage.Korean);
                Instantiate_ScrollItem(SystemLanguage.English);
                Instantiate_ScrollItem(SystemLanguage.Japanese);
                Instantiate_ScrollItem(SystemLanguage.ChineseTraditional);
                break;

            case SystemLanguage.Japanese:
                Instantiate_ScrollItem(SystemLanguage.Japanese);
                Instantiate_ScrollItem(SystemLanguage.Chinese);
                Instantiate_ScrollItem(SystemLanguage.Korean);
                Instantiate_ScrollItem(SystemLanguage.English);
                Instantiate_ScrollItem(SystemLanguage.ChineseTraditional);
                break;
            case SystemLanguage.ChineseTraditional:
            // Traditional Chinese and Unknown share one ordering.
            case SystemLanguage.Unknown:
                Instantiate_ScrollItem(SystemLanguage.ChineseTraditional);
                Instantiate_ScrollItem(SystemLanguage.Japanese);
                Instantiate_ScrollItem(SystemLanguage.Chinese);
                Instantiate_ScrollItem(SystemLanguage.Korean);
                Instantiate_ScrollItem(SystemLanguage.English);
                break;
        }

        // The template is hidden so that only the clones show in the grid; each clone was switched
        // on separately in Instantiate_ScrollItem.
        m_Lang_ScrollItem.gameObject.SetActive(false);
        Reset_Position_Rally_Scroll();
    }

    //-------------------------------------------------
    // 설정창 활성화 요청
    public void Req_Activate_Ctrl()
    {
        // Each opening starts on the main setup panel with no cloud state, whatever sub-panel or
        // window was left open before.
        m_nCloudState = CLOUD_STATE.NONE;

        // 사운드, 언어화면은 꺼져있는 상태로 실행
        m_objSetup.SetActive(true);
        m_objCredit.SetActive(false);
        m_objSound.SetActive(false);
        m_objLanguage.SetActive(false);
        m_objCoupon.SetActive(false);
        m_objCouponRewardAni.SetActive(false);
        m_objCloud_Wnd.SetActive(false);

        // The icons are reloaded on every opening so they match DataManager.Setup_Data's flags at
        // that moment.
        Load_SoundImage();
        // Prefixes the application version with "v", for example 1.2 shows as v1.2.
        m_lbVersion.text = "v" + Application.version;
        gameObject.SetActive(true);
    }
    
    //-------------------------------------------------
    // 설정창 비활성화 요청
    public void Req_Deactivate_Ctrl()
    {
        // Closing the page after a cloud load quits as Done does, so the old game in memory can never
        // be saved over the loaded file.
        if (m_nCloudState == CLOUD_STATE.LOAD_DONE)
        {
            Evt_Btn_CloudDone();
        }
        // The reset must come after the Done call above, because Evt_Btn_CloudDone reads
        // m_nCloudState to decide whether to quit.
        m_nCloudState = CLOUD_STATE.NONE;
        gameObject.SetActive(false);
    }

    // 데이터 서버저장 처리 요청
    public void Req_CloudSaveDone()
    {
        // With SAVE_DONE stored, Done and closing the page only hide the window and never quit.
        m_nCloudState = CLOUD_STATE.SAVE_DONE;
        Activate_CloudWnd(CLOUD_STATE.SAVE_DONE);
    }

    // 데이터 서버로드 처리 요청
    public void Req_CloudLoadDone()
    {
        // The save file now holds the loaded game; nothing may write the old one over it before the quit.
        DataManager.m_bCloudLoadDone_Quit = true;
        // With LOAD_DONE stored, both the Done button and Req_Deactivate_Ctrl end the application.
        m_nCloudState = CLOUD_STATE.LOAD_DONE;
        Activate_CloudWnd(CLOUD_STATE.LOAD_DONE);
    }

    

    //-------------------------------------------------
    public void Evt_Coupon_Success(int nValue)
    {
        // Unlike the table path in Evt_Btn_Coupon_Done, only the abrasive label and points change
        // here. nValue is shown and added as given, so 50 shows "+50" and adds 50.
        m_lbCouponAbrasive.text = "+" + nValue.ToString();
        
        DataManager.Update_AbrasivePoint(nValue);
        m_objCouponRewardAni.SetActive(true);
    }



    //====================================
    //          BUTTON EVENT
    //====================================
    //-------------------------------------------------
    // [ EVENT ][ BUTTON ] : 사운드 설정 버튼
    public void Evt_Btn_SoundSetup()
    {
        // Sub-panels replace the main panel rather than overlaying it.
        m_objSetup.SetActive(false);
        m_objSound.SetActive(true);

        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    //-------------------------------------------------
    // [ EVENT ][ BUTTON ] : 음악 재생
    public void Evt_Btn_Music()
    {
        // The flag flips first so that Load_SoundImage and Music_Play_OnOFF both read the new
        // value.
        DataManager.Setup_Data.bMusic   = !DataManager.Setup_Data.bMusic;
        
        Load_SoundImage();
        Music_Play_OnOFF();

        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    //-------------------------------------------------
    // [ EVENT ][ BUTTON ] : 사운드 재생
    public void Evt_Btn_Sound()
    {
        // Only the flag and its icon change; unlike Evt_Btn_Music, no music call is made.
        DataManager.Setup_Data.bSound   = !DataManager.Setup_Data.bSound;
        Load_SoundImage();

        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    //-------------------------------------------------
    // [ EVENT ][ BUTTON ] : 크레딧 버튼
    public void Evt_Btn_Credit()
    {
        m_objSetup.SetActive(false);
        m_objCredit.SetActive(true);

        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    //-------------------------------------------------
    // [ EVENT ][ BUTTON ] : 언어설정 버튼
    public void Evt_Btn_Language()
    {
        m_objSetup.SetActive(false);
        m_objLanguage.SetActive(true);
        // The list springs back to the same fixed position each time this panel opens, so an
        // earlier scroll is not kept.
        Reset_Position_Rally_Scroll();

        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    
    //-------------------------------------------------
    // [ EVENT ][ BUTTON ] : 리뷰 버튼
    public void Evt_Btn_Review()
    {
        Application.OpenURL("https://store.example/apps/details?id=com.example.swordgame");
    }

    //-------------------------------------------------
    // [ EVENT ][ BUTTON ] : 커뮤니티 버튼
    public void Evt_Btn_Community()
    {
        // Korean players get one community page and every other language gets another. The choice
        // follows AddOnDataManager.nLANGUAGE, not the device language used by Init_Lang_Scroll.
        if (AddOnDataManager.nLANGUAGE == SystemLanguage.Korean)
        {
            Application.OpenURL("http://cafe.community.example/gamestudio");
        }
        else
        {
            Application.OpenURL("https://social.community.example/gamestudio/");
        }
    }
    
    //-------------------------------------------------
    // [ EVENT ][ BUTTON ] : 쿠폰
    public void Evt_Btn_Coupon()
    {
        // Coupon entry is handed to CouponManager instead of opening m_objCoupon, which
        // Req_Activate_Ctrl keeps hidden.
        CouponManager.instance.Req_ShowCouponUI();
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }
    
    //-------------------------------------------------
    // [ EVENT ][ BUTTON ] : 쿠폰 입력 완료
    public void Evt_Btn_Coupon_Done()
    {
        // The main panel comes back before the code is checked, so every exit below leaves the
        // coupon panel closed, including the early return for a used coupon.
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
        m_objSetup.SetActive(true);
        m_objCoupon.SetActive(false);

        // The text must equal strUpper or strLower exactly, with no trimming or case folding, so a
        // code typed in mixed case matches neither.
        string str = m_lbCouponInput.text;

        // 쿠폰 입력받기
        for (int i = 0; i < Table_Data.m_lstCoupon.Count; i++)
        {
            if (Table_Data.m_lstCoupon[i].strUpper == str
                || Table_Data.m_lstCoupon[i].strLower == str)
            {
                // Only a positive nEnable makes a row redeemable; a zero or negative value skips
                // the row with no message.
                if (Table_Data.m_lstCoupon[i].nEnable > 0)
                {
                    // 쿠폰 중복 체크
                    for (int j = 0; j < AddOnDataManager.USED_COUPON.m_lstCouponUsed.Count; j++)
                    {
                        // A coupon index already in the used list ends the whole method, with no
                        // reward and no message.
                        if (Table_Data.m_lstCoupon[i].nIDX == AddOnDataManager.USED_COUPON.m_lstCouponUsed[j])
                        {
                            return;
                        }
                    }

                    // The index is recorded before the rewards are granted. The loop keeps
                    // scanning after a match, so every enabled row that matches the text and has
                    // an unused nIDX pays out.
                    AddOnDataManager.USED_COUPON.m_lstCouponUsed.Add(Table_Data.m_lstCoupon[i].nIDX);


                    m_lbCouponGold.text = "+" + Table_Data.m_lstCoupon[i].nGold.ToString();
                    m_lbCouponAbrasive.text = "+" + Table_Data.m_lstCoupon[i].nAbrasive.ToString();

                    // Both rewards are granted and both labels set; for example, a row with nGold
                    // 1000 and nAbrasive 5 shows "+1000" and "+5".
                    DataManager.Update_GoldPoint(Table_Data.m_lstCoupon[i].nGold);
                    DataManager.Update_AbrasivePoint(Table_Data.m_lstCoupon[i].nAbrasive);
                    m_objCouponRewardAni.SetActive(true);
                }
            }
        }
    }
    
    //-------------------------------------------------
    // [ EVENT ][ BUTTON ] : 서버에서 데이터 받아오기
    public void Evt_Btn_ReloadData()
    {
        // Only opens the confirmation window; the load itself starts in Evt_Btn_ReloadData_OK.
        Activate_CloudWnd(CLOUD_STATE.LOAD);
    }

    //-------------------------------------------------
    // [ EVENT ][ BUTTON ] : 서버에 데이터 저장하기
    public void Evt_Btn_SaveData()
    {
        // Only opens the confirmation window; the save itself starts in Evt_Btn_SaveData_OK.
        Activate_CloudWnd(CLOUD_STATE.SAVE);
    }

    //-------------------------------------------------
    // [ EVENT ][ BUTTON ] : 클라우드 윈도우 취소 버튼
    public void Evt_Btn_CloudCancel()
    {
        // Cancel is visible only in SAVE and LOAD, before anything has started, so hiding the
        // window is enough and m_nCloudState is left as it was.
        m_objCloud_Wnd.SetActive(false);
    }

    //-------------------------------------------------
    // [ EVENT ][ BUTTON ] : 클라우드 윈도우 완료 버튼
    public void Evt_Btn_CloudDone()
    {
        // Done is visible only in the two done states, and only a finished load quits. A finished
        // save just hides the window.
        if (m_nCloudState == CLOUD_STATE.LOAD_DONE)
        {
            DataManager.m_bCloudLoadDone_Quit = true;
            Application.Quit();
        }
        else
        {
            m_objCloud_Wnd.SetActive(false);
        }
    }    

    //-------------------------------------------------
    // [ EVENT ][ BUTTON ] : 서버에서 데이터 받아오기
    public void Evt_Btn_ReloadData_OK()
    {
        // The window switches to LOADING, which has no buttons, before MainManager starts the
        // load, so it cannot be cancelled or pressed again. Req_CloudLoadDone later replaces this
        // view with LOAD_DONE.
        Activate_CloudWnd(CLOUD_STATE.LOADING);
        m_cMainManager.Evt_ReloadData();
    }

    //-------------------------------------------------
    // [ EVENT ][ BUTTON ] : 서버에 데이터 저장하기
    public void Evt_Btn_SaveData_OK()
    {
        // Same pattern as the load: the buttonless SAVING view is shown first, and
        // Req_CloudSaveDone later replaces it with SAVE_DONE.
        Activate_CloudWnd(CLOUD_STATE.SAVING);
        m_cMainManager.Evt_SaveData();
    }

    //====================================
    //          PRIVATE 함수
    //====================================
    //-------------------------------------------------
    void Set_IOS()
    {

        // Turns both button groups on on every platform and places the common group at its
        // parent's origin.
        m_objCommon_Btns.SetActive(true);
        m_objAndroid_Btns.SetActive(true);

        m_objCommon_Btns.transform.localPosition = new Vector3(0, 0, 0);
    }

    //-------------------------------------------------
    // 사운드 상태에 따라 텍스쳐 바꾸기
    void Load_SoundImage()
    {
        // Each call loads the textures again by resource path. A missing asset makes
        // Resources.Load return null, so the as-cast leaves mainTexture null.
        if (DataManager.Setup_Data.bMusic)
        {
            m_tex_Music.mainTexture = Resources.Load("Image/GUI/Main_GUI/Page/Setup/Btn_Music_On") as Texture2D;
        }
        else
        {
            m_tex_Music.mainTexture = Resources.Load("Image/GUI/Main_GUI/Page/Setup/Btn_Music_Off") as Texture2D;
        }

        if (DataManager.Setup_Data.bSound)
        {
            m_tex_Sound.mainTexture = Resources.Load("Image/GUI/Main_GUI/Page/Setup/Btn_Sound_On") as Texture2D;
        }
        else
        {
            m_tex_Sound.mainTexture = Resources.Load("Image/GUI/Main_GUI/Page/Setup/Btn_Sound_Off") as Texture2D;
        }
    }

    //-------------------------------------------------
    void Music_Play_OnOFF()
    {
        // Picks the track from the current game state; for example, PVP and BOSS_3 both play the
        // BOSS track. A state not listed here starts no track at all.
        if (DataManager.Setup_Data.bMusic)
        {
            switch(DataManager.m_nGameState)
            {
                case DataManager.GAME_STATE.TITLE:
                    m_cSound_Manager.Req_Play_Music(Enum.MUSIC.TITLE);
                break;

                case DataManager.GAME_STATE.SWORD_UPGRADE:
                    m_cSound_Manager.Req_Play_Music(Enum.MUSIC.SWORD_UPGRADE);
                break;

                case DataManager.GAME_STATE.GEM_UPGRADE:
                    m_cSound_Manager.Req_Play_Music(Enum.MUSIC.JEWEL_UPGRADE);
                break;

                case DataManager.GAME_STATE.SWORD_VIEW:
                    m_cSound_Manager.Req_Play_Music(Enum.MUSIC.SWORD_VIEW);
                break;

                case DataManager.GAME_STATE.HUNT:
                    m_cSound_Manager.Req_Play_Music(Enum.MUSIC.HUNT);
                break;

                case DataManager.GAME_STATE.PVP:
                case DataManager.GAME_STATE.BOSS_1:
                case DataManager.GAME_STATE.BOSS_2:
                case DataManager.GAME_STATE.BOSS_3:
                case DataManager.GAME_STATE.BOSS_4:
                case DataManager.GAME_STATE.BOSS_5:
                    m_cSound_Manager.Req_Play_Music(Enum.MUSIC.BOSS);
                break;
            }
        }
        else
        {
            m_cSound_Manager.Req_Stop_Music();
        }
    }

    //-------------------------------------------------
    // 클라우드 윈도우 활성화 （ 클라우드 쓰기 / 읽기 / 로딩중 / 저장중 / 완료(로드 or 세이브) ） 
    void Activate_CloudWnd(CLOUD_STATE nState)
    {
        // Every case sets all four buttons, so no button from a previous state lingers, and the
        // message comes from a per-state language key. A state with no case, such as NONE, only
        // shows the window.
        m_objCloud_Wnd.SetActive(true);

        switch(nState)
        {
            case CLOUD_STATE.SAVE:
                m_objCloud_SaveOK.SetActive(true);
                m_objCloud_LoadOK.SetActive(false);
                m_objCloud_CANCEL.SetActive(true);
                m_objCloud_DONE.SetActive(false);
                m_lbCloudMsg.text = Language_Data.Req_Get_Language_GUI("ID_WND_CLOUD_SAVE");
            break;

            case CLOUD_STATE.LOAD:
                m_objCloud_SaveOK.SetActive(false);
                m_objCloud_LoadOK.SetActive(true);
                m_objCloud_CANCEL.SetActive(true);
                m_objCloud_DONE.SetActive(false);
                m_lbCloudMsg.text = Language_Data.Req_Get_Language_GUI("ID_WND_CLOUD_LOAD");
            break;

            case CLOUD_STATE.LOADING:
                m_objCloud_SaveOK.SetActive(false);
                m_objCloud_LoadOK.SetActive(false);
                m_objCloud_CANCEL.SetActive(false);
                m_objCloud_DONE.SetActive(false);
                m_lbCloudMsg.text = Language_Data.Req_Get_Language_GUI("ID_WND_CLOUD_LOADING");
            break;

            case CLOUD_STATE.SAVING:
                m_objCloud_SaveOK.SetActive(false);
                m_objCloud_LoadOK.SetActive(false);
                m_objCloud_CANCEL.SetActive(false);
                m_objCloud_DONE.SetActive(false);
                m_lbCloudMsg.text = Language_Data.Req_Get_Language_GUI("ID_WND_CLOUD_SAVING");
            break;

            case CLOUD_STATE.LOAD_DONE:
                m_objCloud_SaveOK.SetActive(false);
                m_objCloud_LoadOK.SetActive(false);
                m_objCloud_CANCEL.SetActive(false);
                m_objCloud_DONE.SetActive(true);
                m_lbCloudMsg.text = Language_Data.Req_Get_Language_GUI("ID_WND_CLOUD_LOAD_DONE");
            break;

            case CLOUD_STATE.SAVE_DONE:
                m_objCloud_SaveOK.SetActive(false);
                m_objCloud_LoadOK.SetActive(false);
                m_objCloud_CANCEL.SetActive(false);
                m_objCloud_DONE.SetActive(true);
                m_lbCloudMsg.text = Language_Data.Req_Get_Language_GUI("ID_WND_CLOUD_SAVE_DONE");
            break;
        }
    }

    //-------------------------------------------------
    void Instantiate_ScrollItem(SystemLanguage nLanguage)
    {
        // The clone is initialized with its language, then parented to the grid with local
        // position and scale reset so it sits at the grid's origin. It is switched on explicitly
        // so it shows even while the template is hidden.
        Language_ScrollItem item = Instantiate(m_Lang_ScrollItem);
        item.Initialize(nLanguage);
        item.transform.parent            = m_Lang_Scroll_Grid.transform;
        item.transform.localPosition    = new Vector3(0, 0, 0);
        item.transform.localScale        = new Vector3(1f, 1f, 1f);

        item.gameObject.SetActive(true);
    }

    //-------------------------------------------------
    void Reset_Position_Rally_Scroll()
    {
        var scrollPanel = m_Lang_Scroll_View.GetComponent<UIPanel>();
        // NGUI's SpringPanel moves the panel toward y = 510 with strength 6 instead of jumping
        // there at once.
        SpringPanel.Begin(scrollPanel.cachedGameObject, new Vector3(0, 510f, 0), 6);
    }
}
