// Stand-in for the IGAWorks Android plug-in (IgaworksUnityAOS): session, user id and Adbrix analytics calls
// are written to the log one line each; the coupon dialog takes a code typed at the host and answers
// OnSendCouponSucceed from the small coupon list kept here.
using System.Collections.Generic;
using UnityEngine;

namespace IgaworksUnityAOS
{
    public class IgaworksUnityPluginAOS
    {
        public delegate void CouponSucceedDelegate(string msg, int itemKey, string itemName, long quantity);

        public static CouponSucceedDelegate OnSendCouponSucceed;

        IgaworksUnityPluginAOS()
        {
        }

        public static void InitPlugin()
        {
            Log("InitPlugin");
        }

        static void Log(string line)
        {
            EngineHost.Out.WriteLine("[IGAWorks] " + line);
        }

        public static class Common
        {
            public static void startSession()
            {
                Log("Common.startSession");
            }

            public static void endSession()
            {
                Log("Common.endSession");
            }

            public static void setUserId(string userId)
            {
                Log("Common.setUserId " + userId);
            }
        }

        public static class Adbrix
        {
            public static void retention(string activityName)
            {
                Log("Adbrix.retention " + activityName);
            }

            public static void firstTimeExperience(string activityName)
            {
                Log("Adbrix.firstTimeExperience " + activityName);
            }

            public static void purchase(string orderId, string productId, string productName, double price,
                int quantity, string currency, string category)
            {
                Log("Adbrix.purchase " + orderId + " " + productId + " " + productName + " " + price + " "
                    + quantity + " " + currency + " " + category);
            }
        }

        public static class Coupon
        {
            // Stand-in only: the coupons the stand-in server knows, code -> what it grants.
            static readonly Dictionary<string, (int itemKey, string itemName, long quantity)> Codes =
                new Dictionary<string, (int itemKey, string itemName, long quantity)>
                {
                    { "IGAW100", (1, "Abrasive", 100) },
                    { "IGAW500", (2, "Abrasive", 500) },
                };

            static bool s_dialogOpen;

            public static void showCouponDialog(bool show)
            {
                s_dialogOpen = true;
                Log("coupon dialog open");
            }

            // Stand-in only: the player types a code into the open dialog (the host's `type Coupon.code`).
            // A known code closes the dialog and is answered through OnSendCouponSucceed; an unknown one
            // gets no answer.
            public static void EnterCode(string code)
            {
                if (!s_dialogOpen)
                {
                    Log("no coupon dialog open");
                    return;
                }

                (int itemKey, string itemName, long quantity) item;
                if (!Codes.TryGetValue(code, out item))
                {
                    Log("coupon " + code + " unknown");
                    return;
                }

                s_dialogOpen = false;
                Log("coupon " + code + " accepted");
                if (OnSendCouponSucceed != null)
                    OnSendCouponSucceed("Coupon accepted", item.itemKey, item.itemName, item.quantity);
            }
        }
    }
}
