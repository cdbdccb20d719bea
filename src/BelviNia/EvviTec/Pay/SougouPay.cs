/*
 * Binds to the current activity with a single setting and charges in whole units of the amount,
 * leaving results to PayBase.
 */
using UnityEngine;
using System;

namespace BelviNia.EvviTec.Pay
{
    public class SougouPay : PayBase
    {
        public SougouPay()
        {

        }

        public override void Init(params string[] key)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

            jo.Call("setCallBack", "TJSDK", "OnPayResult");
            jo.Call("init", key[0]);
        }

        public override void Pay(string moneyAmount, string productName, string produceDesc, Action<bool> payCallBack)
        {
            mMoneyAmount = moneyAmount;
            mProductName = productName;
            mProduceDesc = produceDesc;
            // The cast truncates toward zero instead of rounding. "6.99" is sent as 6 and "0.5" as
            // 0, while mMoneyAmount still holds "6.99" for analytics.
            jo.Call("pay", (int)(float.Parse(moneyAmount)), productName, produceDesc);
            this.payCallBack = payCallBack;
        }

        public override void OnExitGame()
        {
            jo.Call("onExitGame");
        }
    }

}
