using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System.Text;
using System;
using System.IO;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class CloudManager : MonoBehaviour
{
    [Header("Reperence Class")]
    public Setup_Ctrl m_cSetup_Ctrl;

    [Header("Instance")]
    public static CloudManager instance;

    [Header("private varible")]
    string m_saveFileName = "SWORD_SAVE_DATA.dat";

    //파일의 전체 바이트
    private byte[] fileBytes;

    // Game time at this session's last cloud save; what is played after it is added to the saved total.
    private float m_fPlayTime_Saved;

    private int aaa;

    public void InitCloud()
    {
        // Only the first caller becomes the shared instance; later calls keep the earlier one.
        if (instance == null)
        {
            instance = this;
        }
    }

    #region Public 함수. 버튼에서 참조하는 함수
    //Save/Load 함수는 따로 버튼을 통해 각각 실행되어야 하고,
    //동시에 실행되어서는 안됨!

    public void Evt_Btn_Save() //저장하기 버튼
    {
        GooglePlayGames.PlayGamesPlatform.Instance.SavedGame.ShowSelectSavedGameUI(
            "클라우드(데이터 저장)", //타이틀 (구글 제공창)
            3, //최대로 볼 수 있는 파일 갯수
            true, //새 스냅샷 생성 여부
            true, //삭제버튼 사용 여부
            OnShowSaveUI); //콜백
    }

    public void Evt_Btn_Load() //불러오기 버튼
    {
        //테스트 겸 로그 리포트 코드.
        LogManager.instance.Req_Report_Log("Evt_Btn_Load", Enum.LOG.CLOULD);

        GooglePlayGames.PlayGamesPlatform.Instance.SavedGame.ShowSelectSavedGameUI(
            "클라우드(데이터 불러오기)", //타이틀 (구글 제공창)
            3, //최대로 볼 수 있는 파일 갯수
            false, //새 스냅샷 생성 여부
            false, //삭제버튼 사용 여부
            OnShowLoadUI); //콜백
    }

    #endregion

    #region Callback 함수. 실제로 네트워크 통신 후 결과.

    //Save 함수에 대한 Callback 함수
    private void OnShowSaveUI(SelectUIStatus status, ISavedGameMetadata game)
    {
        LogManager.instance.Req_Report_Log("save game status : " + status, Enum.LOG.CLOULD);
        if (status == SelectUIStatus.SavedGameSelected)
        {
            // The save file is written to disk first so the upload below carries the current game
            // state rather than the last one saved.
            SaveManager.SaveData_All();

            //파일을 선택하였으므로, 시작할 수 있음.

            //파일 크기를 먼저 불러와야한다
            FileStream file = new FileStream(Application.persistentDataPath + "/" + m_saveFileName, FileMode.Open);
            // The buffer is reallocated on every save so the upload always matches the current
            // file length; a file that shrank would otherwise leave stale trailing bytes.
            fileBytes = null;

            //파일크기에 맞게 버퍼를 늘여주기 위한 방법
            this.fileBytes = new byte[file.Length];



            LogManager.instance.Req_Report_Log("File Name : " + m_saveFileName, Enum.LOG.CLOULD);
            LogManager.instance.Req_Report_Log("File Byte : " + this.fileBytes.Length, Enum.LOG.CLOULD);

            //fileBytes 를 결정짓기 위함.
            file.Read(fileBytes, 0, fileBytes.Length);
            file.Close();


            // The selected snapshot is not used; the fixed file name is opened again, so every
            // save goes to the same cloud slot whatever the player picked.
            SaveToCloud(m_saveFileName);
        }
    }

    //Load 함수에 대한 Callback 함수
    private void OnShowLoadUI(SelectUIStatus status, ISavedGameMetadata game)
    {
        LogManager.instance.Req_Report_Log("load game status : " + status, Enum.LOG.CLOULD);

        if (status == SelectUIStatus.SavedGameSelected)
        {
            ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
            // Like saving, this ignores the selected snapshot and opens the fixed name, so the
            // picker only confirms the action.
            savedGameClient.OpenWithAutomaticConflictResolution(m_saveFileName, DataSource.ReadCacheOrNetwork,
                ConflictResolutionStrategy.UseLongestPlaytime, OnSavedGameOpenedToRead);
        }

    }


    //호출 부분
    public void SaveToCloud(string fileName)
    {
        //GOOGLE로 부터 로그인 하지 않았을 경우.
        if (!Social.localUser.authenticated)
        {
            // Login is only started here and is not awaited; the open below runs either way.
            GooglePlayManager.instance.LoginGPGS();
        }


        // The fileName argument is ignored in favour of m_saveFileName.
        OpenSavedGame(m_saveFileName, true);
    }

    private void OpenSavedGame(string filename, bool bSave)
    {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

        if (bSave)
        {
            savedGameClient.OpenWithAutomaticConflictResolution(filename, DataSource.ReadCacheOrNetwork,
                   ConflictResolutionStrategy.UseLongestPlaytime, OnSavedGameOpenedToSave);

        }
        else
        {
            savedGameClient.OpenWithAutomaticConflictResolution(filename, DataSource.ReadCacheOrNetwork,
                   ConflictResolutionStrategy.UseLongestPlaytime, OnSavedGameOpenedToRead);

        }
    }

    //저장부분
    private void OnSavedGameOpenedToSave(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        // fileBytes is filled in OnShowSaveUI before this callback is reached, so Save and Load
        // must not run at the same time.
        LogManager.instance.Req_Report_Log("Start Save Lutin : " + fileBytes.Length, Enum.LOG.CLOULD);
        if (status == SavedGameRequestStatus.Success)
        {
            LogManager.instance.Req_Report_Log("File Byte in OnSavedGameOpenedToSave : " + this.fileBytes.Length, Enum.LOG.CLOULD);

            // 저장: the snapshot's played time plus what was played since this session last saved it.
            SaveGame(game, fileBytes, game.TotalTimePlayed + TimeSpan.FromSeconds(Time.time - m_fPlayTime_Saved));
            m_fPlayTime_Saved = Time.time;
        }
        else
        {
            LogManager.instance.Req_Report_Log("파일열기 실패", Enum.LOG.CLOULD);
        }
    }

    private void SaveGame(ISavedGameMetadata game, byte[] savedData, TimeSpan totalPlaytime)
    {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

        SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder().WithUpdatedPlayedTime(totalPlaytime)
            .WithUpdatedDescription("Saved game at " + DateTime.Now);

        SavedGameMetadataUpdate updatedMetadata = builder.Build();
        savedGameClient.CommitUpdate(game, updatedMetadata, savedData, OnSavedGameWritten);
    }


    private void OnSavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            LogManager.instance.Req_Report_Log("저장완료", Enum.LOG.CLOULD);
            m_cSetup_Ctrl.Req_CloudSaveDone();
        }
        else
        {
            LogManager.instance.Req_Report_Log("저장실패", Enum.LOG.CLOULD);
        }
    }

    public void LoadFromCloud()
    {
        //구글 로그인이 되어있지 않으면 로드하면 안됨.
        if (!Social.localUser.authenticated)
        {
            LogManager.instance.Req_Report_Log("GPGS로그인이 되지 않았습니다", Enum.LOG.CLOULD);
            // Loading without a signed-in user stops here, unlike saving, which goes on after
            // starting login.
            return;
        }

        OpenSavedGame(m_saveFileName, false);

    }


    //읽기
    private void OnSavedGameOpenedToRead(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            //load game data
            LoadGameData(game);
        }
        else
        {
            LogManager.instance.Req_Report_Log("로드 중 열기실패", Enum.LOG.CLOULD);
        }
    }



    private void LoadGameData(ISavedGameMetadata game)
    {
        LogManager.instance.Req_Report_Log("LoadGameData", Enum.LOG.CLOULD);

        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
        savedGameClient.ReadBinaryData(game, OnSavedGameDataRead);
    }



    //Load 끝
    private void OnSavedGameDataRead(SavedGameRequestStatus status, byte[] data)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            LogManager.instance.Req_Report_Log("파일 로드 성공!", Enum.LOG.CLOULD);
            LogManager.instance.Req_Report_Log("파일이름 : " + m_saveFileName, Enum.LOG.CLOULD);
            LogManager.instance.Req_Report_Log("바이트크기 : " + data.Length, Enum.LOG.CLOULD);

            // File.Create truncates any existing local save, so the cloud copy fully replaces it
            // before the setup controller is told.
            FileStream file = File.Create(Application.persistentDataPath + "/" + m_saveFileName);
            file.Write(data, 0, data.Length);
            file.Close();

            // Only reached after the local file is fully written and closed, so the controller can
            // reload from disk.
            m_cSetup_Ctrl.Req_CloudLoadDone();
        }
        else
        {
            LogManager.instance.Req_Report_Log("읽기실패", Enum.LOG.CLOULD);
        }
    }
    #endregion


    //이거 바꾸지 말아주세요 Bytes 단위 UTF-8 인코딩
    byte[] StringToBytes(string stringToConvert)
    {
        return Encoding.UTF8.GetBytes(stringToConvert);
    }

    string BytesToString(byte[] bytes)
    {
        // Decodes with the platform default encoding, not UTF-8 as StringToBytes encodes, so
        // non-ASCII text may not round-trip.
        return Encoding.Default.GetString(bytes);
    }
}
