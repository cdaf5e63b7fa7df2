using System;
using UnityEngine;
using BelviNia.Tools;
using BelviNia.EvviTec.Ads;
using BelviNia.EvviTec.Data;
using BelviNia.EvviTec.Pay;

/// <summary>
/// SDK入口：本渠道的支付与广告。挂在名为 TJSDK 的物体上，Java 端的回调都发到这里。
/// </summary>
public class TJSDK : TJSingleton<TJSDK>
{
    private PayBase pay;
    private AdsBase ads;

    void Start()
    {
        // 渠道支付
        switch (SDKData.ChannelId)
        {
            case "yingyongbao":
                pay = new YYBPay();
                pay.Init(SDKData.Midas_APPKEY);
                break;
        }
        ads = new GdtAds();
        ads.Init(SDKData.GdtAppId, SDKData.GdtBannerKey, SDKData.GdtInsertKey, SDKData.GdtSplashKey);
    }

    public void Pay(string moneyAmount, string productName, string produceDesc, Action<bool> payCallBack)
    {
        pay.Pay(moneyAmount, productName, produceDesc, payCallBack);
    }

    /// <summary>
    /// Java 端支付结果
    /// </summary>
    void OnPayResult(string result)
    {
        pay.OnPayResult(result);
    }

    /// <summary>
    /// Java 端广告回调
    /// </summary>
    void OnADCallBack(string ev)
    {
        ads.OnADCallBack(ev);
    }

    /// <summary>
    /// 激励视频
    /// </summary>
    public void ShowIncent(Action<bool> callBack, string pos)
    {
        ads.ShowIncent(callBack);
    }

    /// <summary>
    /// 插屏
    /// </summary>
    public void ShowInsert(string pos, Action<bool> callBack)
    {
        ads.ShowInsert(callBack);
    }

    /// <summary>
    /// 统计支付成功
    /// </summary>
    public void AnalyzePay(string money, string product, string source)
    {
        Activity.Call("analyzePay", money, product, source);
    }

    public void runOnAndroidUiThread(Action action)
    {
        Activity.Call("runOnUiThread", new AndroidJavaRunnable(action));
    }

    private AndroidJavaObject Activity
    {
        get
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                return jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }
    }
}
