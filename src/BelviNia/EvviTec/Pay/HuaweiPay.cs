/*
 * Connects the game to a payment SDK on the current Unity activity, which logs in straight after
 * init and is told about each paid or restored purchase. Results arrive as '|'-separated strings,
 * and the first field picks the outcome.
 */
using UnityEngine;
using System;

namespace BelviNia.EvviTec.Pay
{
    public class HuaweiPay : PayBase
    {
        public HuaweiPay()
        {

        }

        public override void Init(params string[] key)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

            // Passes seven configuration strings, so key must hold at least seven entries or the
            // indexing throws.
            jo.Call("init", key[0], key[1], key[2], key[3], key[4], key[5], key[6]);
            OnLoginGame();
        }

        public override void OnLoginGame()
        {
            jo.Call("loginGame");
        }

        public override void OnSwitchAccount()
        {
            jo.Call("showfloat");
        }

        public override void OnPayResult(string result)
        {
            string[] param = result.Split('|');
            if ("0" == param[0])
            {
                TJLog("支付成功");
                // On success the second field carries a request id, which goes back to the Java
                // side for removal from its cache before the game's callback runs.
                jo.Call("removeCacheRequestId", param[1]);
                if (null != payCallBack)
                    payCallBack(true);
                TJSDKBase.Instance.AnalyzePay(mMoneyAmount, mProductName);
            }
            else if ("1" == param[0])
            {
                TJLog("支付失败");
                if (null != payCallBack)
                    payCallBack(false);
            }
            else if ("-1" == param[0])
            {
                TJLog("支付取消");
                if (null != payCallBack)
                    payCallBack(false);
            }
            else if (param[0] == "restore" && param[1] == "20钻石")
            {
                // Restore results carry the product label in the second field and the request id
                // in the third. Only the one label matched above is acknowledged; any other
                // restore string has no effect.
                TJLog("恢复购买：" + param[1]);
                jo.Call("removeCacheRequestId", param[2]);
            }
        }
    }

}
