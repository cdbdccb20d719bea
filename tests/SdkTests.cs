/*
 * Checks the platform SDK wrappers mostly through what they print to the console that SceneTest
 * captures. Calls would-be Java calls appear as log lines, which Calls shortens into a list to
 * compare. Tests cover the promo icon's show, click, hide and close; each channel's payment
 * adapter with its init, pay, switch-account and exit calls and how it reads pay answers; Apple
 * pay; local notifications; and rating pages. Remote switches are fetched over HTTP from a local
 * Python server reached through http_proxy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using BelviNia;
using BelviNia.EvviTec.Ads;
using BelviNia.EvviTec.Pay;
using BelviNia.EvviTec.TJMiniAd;
using BelviNia.LANLANIA;
using BelviNia.Rate;
using UnityEngine;
using Xunit;

public class SdkTests : SceneTest
{
    /// <summary>
    /// Native function giving the pending local notification as a UTF-8 string pointer.
    /// </summary>
    [DllImport("__Internal")]
    static extern IntPtr pendingNotification();

    /// <summary>The Java calls logged since the last look, without their class.</summary>
    string Calls()
    {
        // Only log lines holding a '(' count, and the log is emptied afterwards, so the next Calls
        // sees only newer lines.
        string[] lines = log.ToString().Split('\n').Where(l => l.Contains('(')).ToArray();
        log.GetStringBuilder().Clear();
        // Each line is cut just after the last '.' before its '(', so
        // "com.tjutil.JumpRate.rate(appstore)" becomes "rate(appstore)". A line with no such '.'
        // stays whole because LastIndexOf gives -1. Trim drops the '\r' that splitting on '\n'
        // leaves.
        return string.Join(";", lines.Select(l => l.Substring(l.LastIndexOf('.', l.IndexOf('(')) + 1).Trim()));
    }

    [Fact]
    public void PromoIcon_ShowsWhenAdsOpen_ClickOpensAndCloseRemoves()
    {
        // The ad location starts in Init with the icon hidden. After 1.2 s the icon shows with its
        // close button and the icon data's sprite, and an ad_Push analytics event is logged.
        LoadBoard();
        GameObject promo = GameObject.Find("TJMiniCtrl");
        TJMiniCtrl mini = promo.GetComponent<TJMiniCtrl>();
        Assert.Equal(AdLocation.AdLocState.Init, TJSDKBase.Instance.GetAdLocState());
        Assert.False(mini.SR.gameObject.activeSelf);

        Engine.Run(1.2f);
        Assert.True(mini.SR.gameObject.activeSelf);
        Assert.True(mini.BtnClose.activeSelf);
        Assert.Same(TJMain.Instance.GetIconData().iconSprite, mini.SR.sprite);
        Assert.Contains("AnalyzeEvent ad_Push", log.ToString());

        // Click opens the icon's url, which the Application stub only logs. Deactivating the
        // object logs a TJMain.FreshIcon call, and Close removes the object one frame later.
        promo.SendMessage("Click");
        Assert.Contains("OpenURL " + TJMain.Instance.GetIconData().url, log.ToString());
        promo.SetActive(false);
        Assert.Contains("TJMain.FreshIcon", log.ToString());
        promo.SetActive(true);
        promo.SendMessage("Close");
        Engine.Run(0.02f);
        Assert.True(promo == null);
    }

    [Fact]
    public void PromoIcon_HiddenWithNoAd_RemovedWhenAdsClosed()
    {
        // With IsNoAd set the icon never shows. After Unload, the ad state is set to Close before
        // the reload, and the controller's object is gone within 0.2 s.
        GameManager.IsNoAd = true;
        LoadBoard();
        Engine.Run(1.2f);
        Assert.False(GameObject.Find("TJMiniCtrl").GetComponent<TJMiniCtrl>().SR.gameObject.activeSelf);

        Engine.Unload();
        TJSDKBase.Instance.adLocState = AdLocation.AdLocState.Close;
        LoadBoard();
        Engine.Run(0.2f);
        Assert.Null(GameObject.Find("TJMiniCtrl"));
    }

    // Per adapter: its Init calls, its Pay call for 6 yuan, and what switching account and leaving
    // do ("" where PayBase's default logs an error or quits).
    [Theory]
    [InlineData("HuaweiPay", "init(1, 2, 3, 4, 5, 6, 7);loginGame()", "pay(6, Gem, gems)", "showfloat()", "")]
    [InlineData("IapPay", "setKey(3, 4);init(1, 2, 5, 6)", "pay(6, Gem, gems)", "", "")]
    [InlineData("JinliPay", "setCallBack(TJSDK, OnPayResult)", "pay(6, Gem, gems)", "", "onExitGame()")]
    [InlineData("M4399Pay", "init(1, 2, 3)", "pay(6, Gem)", "", "")]
    [InlineData("MeizuPay", "init(1, 2, 3);login();setCallBack(TJSDK, OnPayResult)", "pay(6, Gem, gems)", "", "")]
    [InlineData("MiguPay", "init();setCallBack(TJSDK, OnPayResult)", "pay(2, 6)", "", "onExitGame()")]
    [InlineData("MzwPay", "setCallBack(TJSDK, OnPayResult);initIncent(1, 2, 激励视频);login()", "pay(6, Gem, gems)", "", "")]
    [InlineData("NubiaPay", "setCallBack(TJSDK, OnPayResult);init(1, 2, 3)", "pay(6, Gem, gems)", "", "")]
    [InlineData("OppoPay", "setCallBack(TJSDK, OnPayResult)", "pay(600, Gem, gems)", "", "onExitGame()")]
    [InlineData("PapaPay", "setCallBack(TJSDK, OnPayResult);login()", "pay(6.00, Gem, gems)", "", "onExitGame()")]
    [InlineData("QihooPay", "setCallBack(TJSDK, OnPayResult);doSdkLogin()", "pay(600, Gem, gems)", "doSdkSwitchAccount()", "doSdkQuit()")]
    [InlineData("SamsungPay", "setCallBack(TJSDK, OnPayResult);init(1, 2, 3, 4, 5, 6, 7)", "pay(600, Gem)", "", "")]
    [InlineData("SougouPay", "setCallBack(TJSDK, OnPayResult);init(1)", "pay(6, Gem, gems)", "", "onExitGame()")]
    [InlineData("UCPay", "setCallBack(TJSDK, OnPayResult);init(1, 2);login()", "pay(6, Gem, gems)", "", "onExitGame()")]
    [InlineData("VivoPay", "setCallBack(TJSDK, OnPayResult);init(1, 2, 3)", "pay(6.00, Gem, gems)", "", "onExitGame()")]
    [InlineData("X7Pay", "init(1, 2);setCallBack(TJSDK, OnPayResult)", "pay(6, Gem, gems)", "", "")]
    [InlineData("XiaomiPay", "init(1, 2);setCallBack(TJSDK, OnPayResult);login()", "pay(6)", "", "onExitGame()")]
    [InlineData("YYBPay", "setCallBack(TJSDK, OnPayResult);init(1);login_guest()", "pay(60, Gem, gems)", "doSdkSwitchAccount()", "")]
    [InlineData("ZhuoyiOldPay", "setCallBack(TJSDK, OnPayResult)", "pay(6, Gem, gems)", "", "onExitGame()")]
    [InlineData("ZhuoyiPay", "init(1, 2);setCallBack(TJSDK, OnPayResult)", "pay(600, Gem, gems)", "", "")]
    public void ChannelPay_AdapterCallsAndUnpaidAnswer(string adapter, string init, string pay, string switchAccount, string exit)
    {
        // The adapter is built by name from PayBase's assembly and namespace. The seven ids "1" to
        // "7" then show up in its init calls.
        PayBase p = (PayBase)Activator.CreateInstance(typeof(PayBase).Assembly.GetType("BelviNia.EvviTec.Pay." + adapter));
        p.Init("1", "2", "3", "4", "5", "6", "7");
        Assert.Equal(init, Calls());

        // The callback does not run during Pay. One frame later it gets false, from the "-1" that
        // SceneTest puts in AndroidJavaObject.payAnswer.
        bool? paid = null;
        TJSDKBase.Instance.pay = p;
        p.Pay("6", "Gem", "gems", ok => paid = ok);
        Assert.Equal(pay, Calls());
        Assert.Null(paid);
        Engine.Run(0.02f);
        Assert.False(paid);

        // The override error is logged exactly when the adapter has no switch-account call, and
        // Engine.quit is set exactly when it has no exit call.
        p.OnSwitchAccount();
        Assert.Equal(switchAccount == "", log.ToString().Contains("Error: " + adapter + ": 请重载 OnSwitchAccount 方法"));
        Assert.Equal(switchAccount, Calls());
        p.OnExitGame();
        Assert.Equal(exit, Calls());
        Assert.Equal(exit == "", Engine.quit);
    }

    [Fact]
    public void ChannelPay_PaidFailedAndRestoredAnswers()
    {
        HuaweiPay p = new HuaweiPay();
        p.Init("1", "2", "3", "4", "5", "6", "7");
        TJSDKBase.Instance.pay = p;
        bool? paid = null;
        // The answer "0|order1" is a success for order order1: the callback gets true, analytics
        // logs the price and item, and the order id goes to removeCacheRequestId. The first Calls
        // only discards the pay call.
        AndroidJavaObject.payAnswer = "0|order1";
        p.Pay("6", "Gem", "gems", ok => paid = ok);
        Calls();
        Engine.Run(0.02f);
        Assert.True(paid);
        Assert.Contains("AnalyzePay 6 Gem", log.ToString());
        Assert.Equal("removeCacheRequestId(order1)", Calls());

        // A restore answer passes its third part, req9, to removeCacheRequestId the same way.
        p.OnPayResult("restore|20钻石|req9");
        Assert.Equal("removeCacheRequestId(req9)", Calls());

        OppoPay oppo = new OppoPay();
        oppo.Init();
        oppo.Pay("6", "Gem", "gems", ok => paid = ok);
        // Called directly, OnPayResult answers the last Pay's callback: "0|order2" gives true and
        // "1" gives false.
        oppo.OnPayResult("0|order2");
        Assert.True(paid);
        oppo.OnPayResult("1");
        Assert.False(paid);

        // A price with cents reaches the channel whole: 1.05 is 105 fen, 6.00 is 6 yuan at Xiaomi.
        foreach (PayBase fen in new PayBase[] { oppo, new ZhuoyiPay(), new QihooPay(), new SamsungPay() })
        {
            fen.Init("1", "2", "3", "4", "5", "6", "7");
            Calls();
            // With a null callback, only the logged pay call is checked.
            fen.Pay("1.05", "Gem", "gems", null);
            Assert.StartsWith("pay(105,", Calls());
        }
        XiaomiPay mi = new XiaomiPay();
        mi.Init("1", "2");
        Calls();
        mi.Pay("6.00", "Gem", "gems", null);
        Assert.Equal("pay(6)", Calls());

        // A bare PayBase, and OppoPay for OnLoginGame, log the override error prefixed with their
        // class name.
        new PayBase().Init();
        oppo.OnLoginGame();
        Assert.Contains("Error: PayBase: 请重载 Init 方法", log.ToString());
        Assert.Contains("Error: OppoPay: 请重载 OnLoginGame 方法", log.ToString());
    }

    [Fact]
    public void ApplePay_NativeSideAnswersUnpaid()
    {
        string good = null;
        bool? paid = null;
        // Init and RestorePay give no answer here. Pay answers at once with the product id and
        // false.
        ApplePay.Instance.Init((id, ok) => paid = ok);
        ApplePay.Instance.RestorePay((id, ok) => paid = ok);
        Assert.Null(paid);
        ApplePay.Instance.Pay("gem20", (id, ok) => { good = id; paid = ok; });
        Assert.Equal("gem20", good);
        Assert.False(paid);
    }

    [Fact]
    public void LocalPush_KeepsThenCancelsTheNotification()
    {
        // The native side keeps the delay and text joined by one space, and gives an empty string
        // once the notification is cancelled.
        LocalPush.Instance.RegisterLocalNotification(3600, "Come back");
        Assert.Equal("3600 Come back", Marshal.PtrToStringUTF8(pendingNotification()));
        LocalPush.Instance.CancelLocalNotification();
        Assert.Equal("", Marshal.PtrToStringUTF8(pendingNotification()));
    }

    [Fact]
    public void RateGame_OpensTheChannelsRatingPage()
    {
        // With no argument the channel is appstore. The full log line names the Java class, which
        // Calls strips.
        RateApp.RateGame();
        RateApp.RateGame(RateApp.Channel.xiaomi);
        Assert.Contains("com.tjutil.JumpRate.rate(appstore)", log.ToString());
        Assert.Equal("rate(appstore);rate(xiaomi)", Calls());
    }

    static int FreePort()
    {
        // Port 0 lets the system pick a free loopback port. The listener is stopped at once, so
        // the port is free at that moment, not reserved.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static RedSystemController CheckSwitches(int port)
    {
        // The WWW stub reads http_proxy when it is built, so the variable stays set through the
        // controller's first 0.1 s of frames while its request starts. The finally clears it, so
        // later requests go without a proxy.
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
        try
        {
            RedSystemController red = new GameObject("RedSystemController").AddComponent<RedSystemController>();
            Engine.Run(0.1f);
            return red;
        }
        finally
        {
            Environment.SetEnvironmentVariable("http_proxy", null);
        }
    }

    [Fact]
    public void RemoteSwitches_FollowTheServerAndStayOffWithoutIt()
    {
        string dir = AppContext.BaseDirectory;
        // Walks up from the test output directory until a folder holds stubs/redsystem.py.
        while (!File.Exists(Path.Combine(dir, "stubs", "redsystem.py")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        int port = FreePort();
        // The server gets the port and the two switch values, "on off", which the asserts expect
        // as commentFlag true and promoFlag false. The loop waits at most 100 tries of 50 ms,
        // about 5 s, for it to accept connections.
        using (Process server = Process.Start("python3", Path.Combine(dir, "stubs", "redsystem.py") + " " + port + " on off"))
        {
            try
            {
                for (int i = 0; i < 100 && !Connects(port); i++)
                {
                    System.Threading.Thread.Sleep(50);
                }
                RedSystemController red = CheckSwitches(port);
                Assert.True(red.commentFlag);
                Assert.False(red.promoFlag);
            }
            finally
            {
                // The server is killed in the finally, so it does not outlive a failed assert.
                server.Kill();
            }
        }

        // Nothing listens on a fresh free port, so the request fails, WWW keeps the error, and
        // both switches stay off.
        RedSystemController off = CheckSwitches(FreePort());
        Assert.False(off.commentFlag);
        Assert.False(off.promoFlag);
    }

    static bool Connects(int port)
    {
        try
        {
            // TcpClient connects in its constructor; a refused connection throws SocketException,
            // which counts as the server not listening yet.
            using (new TcpClient("127.0.0.1", port))
            {
                return true;
            }
        }
        catch (SocketException)
        {
            return false;
        }
    }
}
