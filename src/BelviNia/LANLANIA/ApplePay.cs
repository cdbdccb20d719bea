/*
 * Bridges Unity to native iOS purchase functions linked into the app, with one static managed
 * delegate that the static callback forwards results to. Init, Pay and RestorePay each replace
 * that delegate before calling native code, so only the most recently registered callback receives
 * later results. Native code is handed PayResultCallback, a static method, instead of the lambda.
 */
using UnityEngine;
using BelviNia.LANLANIA;
using System.Runtime.InteropServices;
using System;
using AOT;

namespace BelviNia.LANLANIA
{
    public class ApplePay : MonoSingleton<ApplePay>
    {

        public delegate void PayResultDelegate(string goodID, bool flag);

        /// <summary>
        /// Static because the native-facing callback is static and cannot reach instance state.
        /// </summary>
        static PayResultDelegate payResultDelegate = null;

        [DllImport("__Internal", EntryPoint = "pay")]
        static extern void pay(string goodID, PayResultDelegate callBack);

        [DllImport("__Internal", EntryPoint = "restorePay")]
        static extern void restorePay(PayResultDelegate callBack);

        [DllImport("__Internal", EntryPoint = "initPay")]
        static extern void initPay(PayResultDelegate callBack);

        public void Init(Action<string, bool> callBack)
        {
            payResultDelegate = new PayResultDelegate((string goodID, bool flag) => { callBack(goodID, flag); });
            initPay(PayResultCallback);
        }

        public void Pay(string goodID, Action<string, bool> callBack)
        {
            payResultDelegate = new PayResultDelegate((string gID, bool flag) => { callBack(gID, flag); });
            pay(goodID, PayResultCallback);
        }

        public void RestorePay(Action<string, bool> callBack)
        {
            payResultDelegate = new PayResultDelegate((string goodID, bool flag) => { callBack(goodID, flag); });
            restorePay(PayResultCallback);
        }

        /// <summary>
        /// MonoPInvokeCallback marks this static method so AOT builds can expose it to native code;
        /// lambdas and instance methods cannot be passed that way.
        /// </summary>
        [MonoPInvokeCallback(typeof(PayResultDelegate))]
        static void PayResultCallback(string goodID, bool flag)
        {
            // The null check covers a result that arrives before any callback has been registered.
            if (null != payResultDelegate)
            {
                payResultDelegate(goodID, flag);
            }
        }
    }
}
