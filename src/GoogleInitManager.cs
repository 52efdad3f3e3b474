using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GoogleInitManager : MonoBehaviour
{
    //Action Delegate<bool> 리턴값없는 함수를 보낼수있는 기법(bool형)
    private static System.Action<bool> adb;

    void Start()
    {
        InitGPGS();
    }

    //게임 플러스 클라이언트 설정 Config
    public void InitGPGS()
    {
        //GPGS 프로그래밍 초기화
        //Builder 패턴 : Java 방식
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .Build();

        // The configuration must be applied before Activate, so the platform starts with saved
        // games enabled.
        PlayGamesPlatform.InitializeInstance(config);
        //PlayGamesPlatform 활성
        PlayGamesPlatform.Activate();
        //로그인 하기(창모드로 사용자애게 로그인을 물어봄)
        LoginGPGS();
    }

    public void LoginGPGS()
    {
        //이미 인증상태라면 더 이상 진행할 필요가 없다.
        if (Social.localUser.authenticated == true)
        {
            return;
        }

        //완료 성공/실패 여부를 콜백 함수(Action) Delegate를 통해서 리턴함.
        Social.localUser.Authenticate((bool success) =>
        {
            // The callback only logs the result; on failure nothing retries sign-in here.
            if (success)
            {
                LogManager.instance.Req_Report_Log("GPGS Login Success", Enum.LOG.GPGS);
            }
            else
            {
                LogManager.instance.Req_Report_Log("GPGS Login Fail", Enum.LOG.GPGS);
            }

        });
    }
}
