/*
 * Holds compile-time string constants for the app identifiers, keys and secrets of the third-party
 * ad, analytics, crash-report, payment and social-sharing services, plus a share link and a
 * channel name. Everything is const on a static class, so callers read the values directly and
 * there is no instance or setup order.
 */
namespace BelviNia.Data
{
    /// <summary>
    /// Being const, these values are copied into calling code at compile time, so changing one
    /// means rebuilding every assembly that uses it.
    /// </summary>
    public static class SDKData
    {
        //XiaomiPayAppId
        public const string XiaomiPayAppId = "YOUR_XIAOMI_PAY_APP_ID";
        //XiaomiPayAppKey
        public const string XiaomiPayAppKey = "YOUR_XIAOMI_PAY_APP_KEY";
        //XiaomiAppId
        public const string XiaomiAppId = "YOUR_XIAOMI_APP_ID";
        //XiaomiBannerKey
        public const string XiaomiBannerKey = "YOUR_XIAOMI_BANNER_KEY";
        //XiaomiInsertKey
        public const string XiaomiInsertKey = "YOUR_XIAOMI_INSERT_KEY";
        //XiaomiSplashKey
        public const string XiaomiSplashKey = "YOUR_XIAOMI_SPLASH_KEY";
        //BelviNia
        public const string TjAppKey = "YOUR_TJ_APP_KEY";
        //广点通
        public const string GdtAppId = "YOUR_GDT_APP_ID";
        /// <summary>
        /// Each ad placement (banner, insert, native, splash) has its own key alongside the shared
        /// app ID above.
        /// </summary>
        public const string GdtBannerKey = "YOUR_GDT_BANNER_KEY";
        public const string GdtInsertKey = "YOUR_GDT_INSERT_KEY";
        public const string GdtNativeKey = "YOUR_GDT_NATIVE_KEY";
        public const string GdtSplashKey = "YOUR_GDT_SPLASH_KEY";
        //微信启动保活（分钟）
        public const string AwakeTime = "10";
        //Dtsea
        public const string DtseaSlotId = "YOUR_DTSEA_SLOT_ID";
        //Bugly
        public const string BuglyAppID = "YOUR_BUGLY_APP_ID";
        public const string UMENG_APPKEY = "YOUR_UMENG_APP_KEY";
        //talkingdata
        public const string TalkingDataKey = "YOUR_TALKINGDATA_KEY";
        public const string ReyunKey = "YOUR_REYUN_KEY";
        //微信专用
        public const string WeixinKey = "YOUR_WEIXIN_APP_ID";
        /// <summary>
        /// Secrets sit next to their app IDs, one pair per sharing platform.
        /// </summary>
        public const string WeixinSecret = "YOUR_WEIXIN_SECRET";
        public const string QqKey = "YOUR_QQ_APP_ID";
        public const string QqSecret = "YOUR_QQ_SECRET";
        public const string SinaKey = "YOUR_SINA_APP_KEY";
        public const string SinaSecret = "YOUR_SINA_SECRET";
        //当前渠道的下载链接
        public const string SharePath = "http://app.meizu.com/games/public/detail?package_name=com.belvinia.sixcorner.mz";
        /// <summary>
        /// Plain channel name string, kept separate from the share link above.
        /// </summary>
        public const string ChannelId = "xiaomi";
    }
}
