/*
 * Holds compile-time string constants for the distribution channel, ad slots, analytics, payment
 * and wake interval, with no logic or state.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Data
{
    /// <summary>
    /// Being static with only const members, it is never instantiated, and each value is inlined
    /// into the code that reads it.
    /// </summary>
    public static class SDKData
    {
        /// <summary>
        /// Every value here is a string, even the numeric wake interval below.
        /// </summary>
        public const string ChannelId = "yingyongbao";

        //广点通AppId
        public const string GdtAppId = "YOUR_GDT_APP_ID";
        //广点通Banner广告位ID
        public const string GdtBannerKey = "YOUR_GDT_BANNER_KEY";
        //广点通插屏广告位ID
        public const string GdtInsertKey = "YOUR_GDT_INSERT_KEY";
        //广点通开屏广告位ID
        public const string GdtSplashKey = "YOUR_GDT_SPLASH_KEY";

        //TJ
        public const string TjAppKey = "YOUR_TJ_APP_KEY";

        //游戏唤醒间隔
        public const string AwakeTime = "10";

        //友盟key
        public const string UMENG_APPKEY = "YOUR_UMENG_APP_KEY";

        public const string TalkingDataKey = "YOUR_TALKINGDATA_KEY";

        public const string ReyunKey = "YOUR_REYUN_KEY";

        //支付
        public const string Midas_APPKEY = "YOUR_MIDAS_APP_KEY";

        //DTSea_SlotId
        public const string DtseaSlotId = "YOUR_DTSEA_SLOT_ID";


    }
}
