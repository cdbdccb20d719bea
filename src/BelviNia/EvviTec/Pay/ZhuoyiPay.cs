/*
 * Creates its Java pay object only once and charges in hundredths of the amount, leaving results
 * to PayBase.
 */
using UnityEngine;
using System;

namespace BelviNia.EvviTec.Pay
{
    public class ZhuoyiPay : PayBase
    {
        public ZhuoyiPay()
        {

        }

        public override void Init(params string[] key)
        {
            // Because of the null check, a second Init keeps the first object and ignores the new
            // key values.
            if (null == jo)
            {
                jo = new AndroidJavaObject("com.zhuoyi.pay.Main");
                jo.Call("init", key[0], key[1]);
                jo.Call("setCallBack", "TJSDK", "OnPayResult");
            }
        }

        public override void Pay(string moneyAmount, string productName, string produceDesc, Action<bool> payCallBack)
        {
            mMoneyAmount = moneyAmount;
            mProductName = productName;
            mProduceDesc = produceDesc;
            // "0.99" is sent as "99" after rounding the float product.
            jo.Call("pay", ((int)Math.Round(float.Parse(moneyAmount) * 100)).ToString(), productName, produceDesc);
            this.payCallBack = payCallBack;
        }
    }

}
