using UnityEngine;
using System.Runtime.InteropServices;
using System;

namespace BelviNia.Rate
{
    public class RateApp
    {
        /// <summary>
        /// Static and shared by every call. It is created on the first RateGame and then reused.
        /// </summary>
        private static AndroidJavaObject jo;

        /// <summary>
        /// Native rating entry point. It takes an int app id.
        /// </summary>
        [DllImport("__Internal", EntryPoint = "rateApp")]
        static extern void rateApp(int appid);

        /// <summary>
        /// Only RateGame's default is appstore. RateGame sends the member name, not its number, so
        /// renaming a member changes what Java receives. Reordering only shifts the numbers:
        /// appstore is 1, google 2, oppo 3.
        /// </summary>
        public enum Channel
        {
            unknown = 0,
            /// <summary>
            /// 常量-渠道id-App Store
            /// </summary>
            appstore = 1,
            /// <summary>
            /// 常量-渠道id-Google
            /// </summary>
            google,
            /// <summary>
            /// 常量-渠道id-Oppo
            /// </summary>
            oppo,
            /// <summary>
            /// 常量-渠道id-Vivo
            /// </summary>
            vivo,
            /// <summary>
            /// 常量-渠道id-华为
            /// </summary>
            huawei,
            /// <summary>
            /// 常量-渠道id-魅族
            /// </summary>
            meizu,
            /// <summary>
            /// 常量-渠道id-金立
            /// </summary>
            jinli,
            /// <summary>
            /// 常量-渠道id-联想
            /// </summary>
            lenovo,
            /// <summary>
            /// 常量-渠道id-酷派
            /// </summary>
            coolpay,
            /// <summary>
            /// 常量-渠道id-应用宝
            /// </summary>
            yyb,
            /// <summary>
            /// 常量-渠道id-奇虎
            /// </summary>
            qihoo,
            /// <summary>
            /// 常量-渠道id-小米
            /// </summary>
            xiaomi,
            /// <summary>
            /// 常量-渠道id-4399
            /// </summary>
            m4399,
            /// <summary>
            /// 常量-渠道id-久游
            /// </summary>
            jiuyou,
            /// <summary>
            /// 常量-渠道id-百度
            /// </summary>
            baidu,
            /// <summary>
            /// 常量-渠道id-努比亚
            /// </summary>
            nubia,
            /// <summary>
            /// 常量-渠道id-三星
            /// </summary>
            samsung,
            /// <summary>
            /// 常量-渠道id-TapTap
            /// </summary>
            taptap,
            /// <summary>
            /// 常量-渠道id-hao优
            /// </summary>
            haoyou,
            /// <summary>
            /// 常量-渠道id-小Q
            /// </summary>
            xiaoqi,
            /// <summary>
            /// 常量-渠道id-优益
            /// </summary>
            youyi,
            /// <summary>
            /// 常量-渠道id-搜狗
            /// </summary>
            sougou,
            /// <summary>
            /// 常量-渠道id-安智
            /// </summary>
            anzhi,
            /// <summary>
            /// 常量-渠道id-pp助手
            /// </summary>
            ppzs,
            /// <summary>
            /// 常量-渠道id-木蚂蚁
            /// </summary>
            mmy,
            /// <summary>
            /// 常量-渠道id-当乐
            /// </summary>
            dangle,
            /// <summary>
            /// 常量-渠道id-草根助手
            /// </summary>
            cczs,
            /// <summary>
            /// 常量-渠道id-果盘
            /// </summary>
            guopan,
            /// <summary>
            /// 常量-渠道id-鱼游虎
            /// </summary>
            yyh,
            /// <summary>
            /// 常量-渠道id-梦之团
            /// </summary>
            mzw,
            /// <summary>
            /// 常量-渠道id-同步推
            /// </summary>
            tongbu,
            /// <summary>
            /// 常量-渠道id-玩嘛
            /// </summary>
            yiwan
        }

        /// <summary>
        /// 弹窗间隔天数
        /// </summary>
        static int day = 2;

        /// <summary>
        /// 原始时间
        /// </summary>
        static long OriginTime
        {
            get
            {
                // Kept as a string because PlayerPrefs stores no long. "0" means it was never set,
                // and a non-numeric stored value makes long.Parse throw.
                return long.Parse(PlayerPrefs.GetString("OriginTime", "0"));
            }
            set
            {
                // A long has no decimal part, so ToString round-trips through long.Parse.
                PlayerPrefs.SetString("OriginTime", value.ToString());
            }
        }

        /// <summary>
        /// 是否已评分
        /// </summary>
        static bool HasRate
        {
            // Kept as an int because PlayerPrefs has no bool. A missing key reads as 0, meaning
            // not rated.
            get { return Convert.ToBoolean(PlayerPrefs.GetInt("HasRate", 0)); }
            // true is stored as 1 and false as 0.
            set { PlayerPrefs.SetInt("HasRate", Convert.ToInt32(value)); }
        }

        /// <summary>
        /// 评分
        /// </summary>
        public static void RateGame(Channel channel = Channel.appstore)
        {
            // Lazily created on the first rating call and kept for the rest of the session.
            if (null == jo)
                jo = new AndroidJavaObject("com.tjutil.JumpRate");
            // The channel goes as its enum name: Channel.yyb sends "yyb" and the default sends
            // "appstore".
            jo.Call("rate", channel.ToString());
        }
    }
}
