/*
 * Defines the shared contract every channel payment class follows. Init sets up the Java object
 * jo, Pay records the order and stores a callback, and the Java side later delivers a
 * '|'-separated result string to OnPayResult. The order fields are kept so a success can be
 * reported to TJSDKBase analytics. Hooks a channel does not override log an error, and exit by
 * default quits through TJTools.
 */
using UnityEngine;
using System;
using BelviNia.Tools;
using BelviNia.EvviTec.Tools;

namespace BelviNia.EvviTec.Pay
{
    public class PayBase : TJLogger
    {
        /// <summary>
        /// Stays null until a subclass's Init assigns it, so Init must run before Pay, since Pay
        /// calls through it.
        /// </summary>
        protected AndroidJavaObject jo;
        protected Action<bool> payCallBack;
        /// <summary>
        /// 充值金额
        /// </summary>
        protected string mMoneyAmount;
        /// <summary>
        /// 商品名称
        /// </summary>
        protected string mProductName;
        /// <summary>
        /// 商品描述
        /// </summary>
        protected string mProduceDesc;

        public PayBase()
        {

        }

        public virtual void Init(params string[] key)
        {
            TJLogError("请重载 Init 方法");
        }

        public virtual void Pay(string moneyAmount, string productName, string produceDesc, Action<bool> payCallBack)
        {
            mMoneyAmount = moneyAmount;
            mProductName = productName;
            mProduceDesc = produceDesc;
            // Sends all three strings unchanged; subclasses override this when their SDK needs
            // other units or arguments.
            jo.Call("pay", moneyAmount, productName, produceDesc);
            this.payCallBack = payCallBack;
        }

        public virtual void OnPayResult(string result)
        {
            string[] param = result.Split('|');
            // Status codes are "0" for success, "1" for failure and "-1" for cancel. Any other
            // first field is ignored and no callback fires.
            if ("0" == param[0])
            {
                TJLog("支付成功");
                if (null != payCallBack)
                    payCallBack(true);
                // Runs only on success, after the callback, with the values stored by the most
                // recent Pay.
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
        }

        public virtual void OnLoginGame()
        {
            TJLogError("请重载 OnLoginGame 方法");
        }

        public virtual void OnSwitchAccount()
        {
            TJLogError("请重载 OnSwitchAccount 方法");
        }

        public virtual void OnExitGame()
        {
            TJTools.Instance.QuitGame();
        }
    }
}
