/*
 * Binds to the current activity, registers the result target and logs in during Init. It then
 * sends each amount as a two-decimal string.
 */
using UnityEngine;
using System;

namespace BelviNia.EvviTec.Pay
{
    public class PapaPay : PayBase
    {
        public PapaPay()
        {

        }

        public override void Init(params string[] key)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

            jo.Call("setCallBack", "TJSDK", "OnPayResult");
            OnLoginGame();
        }

        public override void OnLoginGame()
        {
            jo.Call("login");
        }

        public override void Pay(string moneyAmount, string productName, string produceDesc, Action<bool> payCallBack)
        {
            mMoneyAmount = moneyAmount;
            mProductName = productName;
            mProduceDesc = produceDesc;
            // Reformatting turns "6" into "6.00" and "0.5" into "0.50". The stored mMoneyAmount
            // keeps the caller's original text for analytics.
            jo.Call("pay", float.Parse(moneyAmount).ToString("0.00"), productName, produceDesc);
            this.payCallBack = payCallBack;
        }

        public override void OnExitGame()
        {
            jo.Call("onExitGame");
        }
    }
}
