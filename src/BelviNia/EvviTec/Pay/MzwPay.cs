/*
 * Binds to the current activity, registers the result target, initialises an incentive-video
 * component with two settings and then logs in. Payment uses PayBase's default three-string call.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    public class MzwPay : PayBase
    {
        public MzwPay()
        {

        }

        public override void Init(params string[] key)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("setCallBack", "TJSDK", "OnPayResult");
            jo.Call("initIncent", key[0], key[1], "激励视频");

            OnLoginGame();
        }

        public override void OnLoginGame()
        {
            jo.Call("login");
        }
    }
}
