/*
 * Calls the payment, ad, tool and config wrappers and reads the Log of Java calls and messages.
 * Engine.Run(0) lets queued callbacks run. AndroidJavaObject.PayAnswer chooses what a payment
 * answers; unset, it is unpaid. Channel classes are built by reflection as PayBase and compared on
 * the call text they log.
 */
using System.Globalization;
using System.IO;
using BelviNia.EvviTec.Ads;
using BelviNia.EvviTec.Data;
using BelviNia.EvviTec.Pay;
using BelviNia.EvviTec.Tools;
using BelviNia.Rate;
using BelviNia.TJIOS;
using UnityEngine;
using Xunit;

public class SdkTests : GameTest
{
    /// <summary>
    /// Nullable, so a callback that never ran stays null, which is distinct from false. xUnit
    /// builds a new instance per test, so it starts null each time.
    /// </summary>
    private bool? answer;

    [Fact]
    public void APaymentThroughTJSDKIsAnsweredUnpaid()
    {
        // The answer arrives only after Engine.Run(0), and an unpaid result is not reported
        // through analyzePay.
        TJSDK.Instance.Pay("6", "gem", "60 gems", paid => answer = paid);
        Engine.Run(0);
        Assert.True(Logged("currentActivity.pay(6, gem, 60 gems)"));
        Assert.False(answer);
        Assert.False(Logged("analyzePay"));
    }

    [Fact]
    public void APaidAnswerGivesTrueAndIsCountedByAnalyzePay()
    {
        // PayAnswer "0" makes the payment paid, which then logs analyzePay with an empty third
        // argument.
        AndroidJavaObject.PayAnswer = "0";
        TJSDK.Instance.Pay("6", "gem", "60 gems", paid => answer = paid);
        Engine.Run(0);
        Assert.True(answer);
        Assert.True(Logged("analyzePay(6, gem, )"));
    }

    [Theory]
    [InlineData(typeof(QihooPay), "6.5", "pay(650, gem, desc)")]
    [InlineData(typeof(VivoPay), "6", "pay(6.00, gem, desc)")]
    [InlineData(typeof(OppoPay), "6.8", "pay(6, gem, desc)")]
    [InlineData(typeof(XiaomiPay), "6", "com.mi.pay.Main.pay(6)")]
    [InlineData(typeof(MiguPay), "3", "com.migu.Main.pay(2, 3)")]
    [InlineData(typeof(M4399Pay), "6", "com.m4399Pay.Main.pay(6, gem)")]
    [InlineData(typeof(UCPay), "6", "currentActivity.pay(6, gem, desc)")]
    public void EachChannelSendsTheAmountInItsOwnForm(System.Type channel, string amount, string call)
    {
        // Each channel formats the amount its own way: 6.5 becomes 650, 6 becomes 6.00 and 6.8
        // becomes 6. The other rows keep the amount as given.
        PayBase pay = (PayBase)System.Activator.CreateInstance(channel);
        pay.Init("key1", "key2", "3");
        pay.Pay(amount, "gem", "desc", null);
        Assert.True(Logged(call));
    }

    [Fact]
    public void ChannelsLogInSwitchAndExitWhereTheyHaveThem()
    {
        new QihooPay().Init();
        Assert.True(Logged("doSdkLogin()"));
        PayBase yyb = new YYBPay();
        yyb.Init("key");
        // One of these calls logs the warning text rather than a Java call.
        yyb.OnSwitchAccount();
        new X7Pay().OnExitGame();
        new MeizuPay().OnSwitchAccount();
        Assert.True(Logged("login_guest()") && Logged("doSdkSwitchAccount()") && Logged("com.tjutil.Tools.quitGame()"));
        Assert.True(Logged("请重载 OnSwitchAccount 方法"));
    }

    [Fact]
    public void AdsThroughTJSDKReachTheirCallbacks()
    {
        bool? insert = null;
        // Both callbacks report true once Engine.Run(0) has run.
        TJSDK.Instance.ShowIncent(done => answer = done, null);
        TJSDK.Instance.ShowInsert(string.Empty, done => insert = done);
        Engine.Run(0);
        Assert.True(answer);
        Assert.True(insert);
    }

    /// <summary>
    /// Exposes the protected banner fields so the test can read what SetBannerPos stored.
    /// </summary>
    private class Gdt : GdtAds
    {
        public BannerPos Pos { get { return bannerPos; } }
        public BannerWidth Width { get { return bannerWidth; } }
    }

    [Fact]
    public void AnUnfinishedOrMissingAdIsFalseAndAnsweredOnceAndTheBannerKeepsItsWidth()
    {
        Gdt ads = new Gdt();
        ads.Init("app", "banner", "insert", "splash");
        ads.ShowIncent(done => answer = done);
        // After incomplete answers false, complete does not answer again. noAD answers false.
        // error with no ad pending leaves the reset answer null.
        ads.OnADCallBack(AdsBase.AdsStates.incomplete);
        Assert.False(answer);
        ads.OnADCallBack(AdsBase.AdsStates.complete);
        Assert.False(answer);
        answer = null;
        ads.ShowInsert(done => answer = done);
        ads.OnADCallBack(AdsBase.AdsStates.noAD);
        Assert.False(answer);
        answer = null;
        ads.OnADCallBack(AdsBase.AdsStates.error);
        Assert.Null(answer);
        ads.SetBannerPos(AdsBase.BannerPos.up, AdsBase.BannerWidth.fill);
        // Leaving out the width keeps the earlier fill.
        ads.SetBannerPos(AdsBase.BannerPos.down);
        Assert.Equal((AdsBase.BannerPos.down, AdsBase.BannerWidth.fill), (ads.Pos, ads.Width));
    }

    [Fact]
    public void DeviceToolsAndRatingReachJava()
    {
        Assert.Equal(CultureInfo.CurrentCulture.TwoLetterISOLanguageName, TJTools.Instance.GetLanguage());
        TJTools.Instance.CopyString("code");
        TJTools.Instance.OpenApp("com.game");
        TJTools.Instance.OpenUrl("https://example.org");
        TJTools.Instance.ShowToast("hi");
        RateApp.RateGame(RateApp.Channel.taptap);
        foreach (string call in new[] { "copyString(code)", "openApp(com.game)", "openUrl(https://example.org)", "showToast(hi)", "JumpRate.rate(taptap)" })
        {
            Assert.True(Logged(call), call);
        }
        // runOnUiThread must appear in the log before copyString.
        Assert.True(Log.FindIndex(l => l.Contains("runOnUiThread")) < Log.FindIndex(l => l.Contains("copyString")));
    }

    [Fact]
    public void TheAppStoreAnswersUnpaidThroughTheNativePlugIn()
    {
        string good = null;
        // The callback runs before Pay returns, with the product id and false, and a restore also
        // answers false. The rating and local push calls are only checked not to throw.
        ApplePay.Instance.Pay("gem1", (id, paid) => { good = id; answer = paid; });
        Assert.Equal("gem1", good);
        Assert.False(answer);
        answer = null;
        ApplePay.Instance.RestorePay((id, paid) => answer = paid);
        Assert.False(answer);
        AppleRate.Instance.RateApp(1);
        LocalPush.Instance.RegisterLocalNotification(60, "回来玩吧");
        LocalPush.Instance.CancelLocalNotification();
    }

    [Fact]
    public void ConfigFilesAreWrittenAndReadBack()
    {
        string path = Path.Combine(Application.persistentDataPath, "config.txt");
        ConfigUtil.WriteConfig(path, "channel=yingyongbao");
        // Writing an empty string leaves the earlier contents in place, and a missing file reads
        // as null.
        ConfigUtil.WriteConfig(path, "");
        Assert.Equal("channel=yingyongbao", ConfigUtil.ReadConfig(path));
        File.Delete(path);
        Assert.Null(ConfigUtil.ReadConfig(path));
    }

    [Fact]
    public void BuildSettingLabelsNameKnownKeysAndReturnUnknownOnes()
    {
        // A known key maps to its label. An unknown key comes back unchanged and logs that it has
        // no label.
        Assert.Equal("包名", InfoType.GetInfoTypeName("BundleId"));
        Assert.Equal("bundleid", InfoType.GetInfoTypeName("bundleid"));
        Assert.True(Logged("没有设置 bundleid 的中文名"));
    }
}
