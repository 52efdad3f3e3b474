using UnityEngine;

/// <summary>
/// The scene's root: holds the managers nothing else starts, boots the game in Start (data, save,
/// managers, game and GUI, title) and runs the one-second and tenth-second ticks.
/// </summary>
public class MainManager : MonoBehaviour
{
    [Header("Reperence Class")]
    public GameManager m_cGameManager;
    public GUIManager m_cGUIManager;

    [Header("Manager")]
    public LogManager m_cLogManager;
    public Sound_Manager m_cSound_Manager;
    public EffectManager m_cEffectManager;
    public AD_Manager m_cAD_Manager;
    public UnityAdsManager m_cUnityAdsManager;
    public AdmobManager m_cAdmobManager;
    public AdbrixManager m_cAdbrixManager;
    public CouponManager m_cCouponManager;
    public InApp_Manager m_cInApp_Manager;
    public PurchaseTime_Manager m_cPurchaseTime_Manager;

    [Header("Google Play")]
    public GooglePlayManager m_cGooglePlayManager;
    public ReaderBoardManager m_cReaderBoardManager;
    public ArchieveManager m_cArchieveManager;
    public CloudManager m_cCloudManager;

    [Header("Plugin")]
    public IGAWBootstrap m_cIGAWBootstrap;
    public HackDefenseManager m_cHackDefenseManager;

    /// <summary>
    /// Runs before the first Update of the scene, after every component's Awake. GooglePlayManager,
    /// IGAWBootstrap and HackDefenseManager set themselves up in their own Awake/Start.
    /// </summary>
    void Start()
    {
        // Data: texts and tables first, then the defaults, which the save overwrites; the derived
        // values are made from what was loaded. DataManager.Initialize runs once, since
        // Init_Achievement_Data appends to the list it makes.
        Language_Data.Initialize();
        Table_Data.Load();
        DataManager.Initialize();
        AddOnDataManager.Init_GameData();
        DataManager.Init_GameData();
        SaveManager.LoadData_All();
        DataManager.Init_GameValue();

        // Managers
        m_cLogManager.Initialize();
        m_cSound_Manager.Initialize();
        m_cEffectManager.Initialize();
        m_cAD_Manager.Initialize();
        m_cAdbrixManager.Initialize();
        m_cCouponManager.Initialize();
        m_cInApp_Manager.Initialize();
        m_cPurchaseTime_Manager.Initialize();

        // Game and GUI, then the title
        m_cGameManager.Initialize();
        m_cGUIManager.Initialize();

        m_cGameManager.Req_Activate_Title();
        m_cGUIManager.Req_Activate_Title();

        // Timers: buffs, cool times and quests by the second, skills and fever by the tenth.
        InvokeRepeating("Invoke_Update_Seconds", 1.0f, 1.0f);
        InvokeRepeating("Invoke_Update_Float_Seconds", 0.1f, 0.1f);
    }

    void Invoke_Update_Seconds()
    {
        DataManager.Update_Seconds();
    }

    void Invoke_Update_Float_Seconds()
    {
        DataManager.Update_Float_Seconds();
    }

    // Setup_Ctrl : 서버에 저장 (Req_CloudSaveDone reports back)
    public void Evt_SaveData()
    {
        SaveManager.SaveData_All();
        m_cGooglePlayManager.Req_Update_Rank();
        m_cCloudManager.Evt_Btn_Save();
    }

    // Setup_Ctrl : 서버에서 불러오기 (Req_CloudLoadDone reports back)
    public void Evt_ReloadData()
    {
        m_cCloudManager.Evt_Btn_Load();
    }

    /// <summary>
    /// Saves on quit; after a cloud load SaveData_All itself leaves the loaded file as it is.
    /// </summary>
    void OnApplicationQuit()
    {
        SaveManager.SaveData_All();
    }
}
