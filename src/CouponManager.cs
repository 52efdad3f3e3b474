using UnityEngine;

public class CouponManager : MonoBehaviour
{
    public static CouponManager instance;

    public void Initialize()
    {
        if(instance == null)
        {
            instance = this;
        }




        //어드브릭스 관련 코드
        IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.setUserId(SystemInfo.deviceUniqueIdentifier);
        //유저별 디바이스 아이디 일단 변경 우선 미신청 상태에서 유저별 변경 없이 디바이스 아이디로 어드브릭스에서 보상 내역 확인
        LogManager.instance.Req_Report_Log("Device UniqueIdentifier : " + SystemInfo.deviceUniqueIdentifier, Enum.LOG.COUPON);
        LogManager.instance.Req_Report_Log("UDID : " + SystemInfo.deviceUniqueIdentifier, Enum.LOG.COUPON);

        // The callback is registered here, so rewards are only granted after Initialize has run.
        IgaworksUnityAOS.IgaworksUnityPluginAOS.OnSendCouponSucceed = mOnSendCouponSucceed;
    }





    //쿠폰 UI 보여주기
    public void Req_ShowCouponUI()
    {
        //어드브릭스 쿠폰UI 보여주는 코드.
        IgaworksUnityAOS.IgaworksUnityPluginAOS.Coupon.showCouponDialog(true);
    }





    //어드브릭스
    void mOnSendCouponSucceed(string msg, int itemKey, string itemName, long quantity)
    {
        LogManager.instance.Req_Report_Log("msg : " + msg + " / itemkey : " + itemKey + " / itemName : " + itemName +
            " / quantity : " + quantity, Enum.LOG.COUPON);
        // The long quantity is cast to int, so values above int.MaxValue wrap.
        Setup_Ctrl.instance.Evt_Coupon_Success((int)quantity);
    }
}
