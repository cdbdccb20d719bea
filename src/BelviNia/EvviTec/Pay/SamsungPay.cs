/*
 * Binds to the current activity and initialises with seven settings, the sixth parsed as an int.
 * Each purchase is charged in hundredths of the amount, and no description is sent.
 */
using UnityEngine;
using System;

namespace BelviNia.EvviTec.Pay
{
   
     public class SamsungPay : PayBase
    {
        public SamsungPay()
        {

        }

        public override void Init(params string[] key)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

            jo.Call("setCallBack", "TJSDK", "OnPayResult");
            // key[5] must be numeric, or int.Parse throws before init reaches Java.
            jo.Call("init", key[0], key[1], key[2], key[3], key[4], int.Parse(key[5]), key[6]);
        }

        public override void Pay(string moneyAmount, string productName, string produceDesc, Action<bool> payCallBack)
        {
            mMoneyAmount = moneyAmount;
            mProductName = productName;
            mProduceDesc = produceDesc;
            // "12.5" is sent as "1250": the rounded integer is turned back into a string before
            // the call.
            jo.Call("pay", ((int)Math.Round(float.Parse(moneyAmount) * 100)).ToString(), productName);
            this.payCallBack = payCallBack;
        }

        public class Direction
        {
            public const string landscape = "0";
            public const string portrait = "1";
        }
    }

}
