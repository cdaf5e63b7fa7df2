/*
 * Base class for ad providers: it holds the shared callback, banner-layout and init state, and
 * gives virtual entry points for initialising, loading, showing, closing and checking ads. Most
 * virtual methods here only log an error through TJLogError and return a default, so an ad type
 * works only where a subclass overrides it. The two SetBannerPos overloads are the only methods
 * that change state; they record banner layout for overriding code to read.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using BelviNia.Tools;

namespace BelviNia.EvviTec.Ads
{
    public class AdsBase : TJLogger
    {
        /// <summary>
        /// Ad kind names are compile-time string constants, so they can also serve as case labels
        /// in a switch.
        /// </summary>
        public class AdsTypes
        {
            public const string splash = "Splash";
            public const string banner = "Banner";
            public const string insert = "Insert";
            public const string incent = "Incent";
            public const string video = "Video";
            public const string native = "Native";
            public const string awake = "Awake";
            public const string lockAd = "Lock";
            public const string exit = "Exit";
        }

        /// <summary>
        /// Event names are constants, so an event string such as the one given to OnADCallBack can
        /// be matched against them with == or switch.
        /// </summary>
        public class AdsStates
        {
            //广告加载成功（加载窗口可以显示）
            public const string recive = "onADReceive";
            //广告无广告
            public const string noAD = "onNoAD";
            //广告窗口打开
            public const string open = "onADOpened";
            //曝光
            public const string exposure = "onADExposure";
            //激励视频播放完成
            public const string complete = "onADComplete";
            //激励视频未完成
            public const string incomplete = "onADIncomplete";
            //点击
            public const string clicked = "onADClicked";
            //广告窗口关闭
            public const string closed = "onADClosed";
            //广告错误
            public const string error = "onADError";
        }

        /// <summary>
        /// Because down is the zero value, an unset bannerPos field reads as down, and bannerWidth
        /// likewise reads as wrap.
        /// </summary>
        public enum BannerPos
        {
            down,
            up
        }
        public enum BannerWidth
        {
            wrap,
            fill
        }
        /// <summary>
        /// Nothing in this class assigns these callbacks; the ac arguments of the base Show methods
        /// are dropped.
        /// </summary>
        protected Action<bool> splashCallBack;
        protected Action<bool> bannerCallBack;
        protected Action<bool> insertCallBack;
        protected Action<bool> incentCallBack;
        protected Action<bool> videoCallBack;
        protected Action<bool> nativeCallBack;
        /// <summary>
        /// Never assigned here, so it stays null unless a subclass sets it.
        /// </summary>
        protected AndroidJavaObject jo;

        /// <summary>
        /// Not filled by the base Init, which ignores its key argument.
        /// </summary>
        protected string[] mKey;

        /// <summary>
        /// Never set in this class; the base IsSplashReady returns hasInit.
        /// </summary>
        protected bool hasInit;
        protected bool hasSplash;

        protected BannerPos bannerPos;
        protected BannerWidth bannerWidth;

        /// <summary>
        /// With no arguments, params makes key an empty array, not null.
        /// </summary>
        public virtual void Init(params string[] key)
        {
            TJLogError("请重载 Init 方法");
        }
        public virtual void InitSuccess()
        {
            TJLogError("请重载 InitSuccess 方法");
        }
        public virtual void InitFail()
        {
            TJLogError("请重载 InitFail 方法");
        }

        public virtual void ShowSplash(Action<bool> ac = null)
        {
            TJLogError("请重载 ShowSplash 方法");
        }
        public virtual void ShowBanner(Action<bool> ac = null)
        {
            TJLogError("请重载 ShowBanner 方法");
        }
        public virtual void SetBannerPos(BannerPos pos) {
            bannerPos = pos;
        }
        /// <summary>
        /// Sets both layout fields; the single-argument overload leaves bannerWidth unchanged.
        /// </summary>
        public virtual void SetBannerPos(BannerPos pos,BannerWidth width)
        {
            bannerPos = pos;
            bannerWidth = width;
        }
        public virtual void CloseBanner()
        {
            TJLogError("请重载 CloseBanner 方法");
        }

        public virtual void ShowNative(Action<bool> ac = null) {
            TJLogError("请重载 ShowNative 方法");
        }
        public virtual void CloseNative() {
            TJLogError("请重载 CloseNative 方法");
        }

        public virtual void ShowInsert(Action<bool> ac = null)
        {
            TJLogError("请重载 ShowInsert 方法");
        }
        public virtual void ShowIncent(Action<bool> ac = null)
        {
            TJLogError("请重载 ShowIncentVideo 方法");
        }
        public virtual void ShowInsertVideo(Action<bool> ac = null)
        {
            TJLogError("请重载 ShowInsertVideo 方法");
        }
        public virtual void ShowAwake(Action<bool> ac = null)
        {
            TJLogError("请重载 ShowAwake 方法");
        }

        public virtual void LoadInsert()
        {
            TJLogError("请重载 LoadInsert 方法");
        }
        public virtual void LoadIncent()
        {
            TJLogError("请重载 LoadIncentVideo 方法");
        }

        /// <summary>
        /// The base readiness checks return false, so callers see the ad as not ready until a
        /// subclass overrides them.
        /// </summary>
        public virtual bool IsBannerReady()
        {
            TJLogError("请重载 IsBannerReady 方法");
            return false;
        }
        public virtual bool IsInsertReady()
        {
            TJLogError("请重载 IsInsertReady 方法");

            return false;
        }
        public virtual bool IsIncentReady()
        {
            TJLogError("请重载 IsIncentReady 方法");
            return false;
        }
        /// <summary>
        /// Unlike the other checks, this returns hasInit, so it can report true without an override
        /// while still logging an error.
        /// </summary>
        public virtual bool IsSplashReady()
        {
            TJLogError("请重载 IsSplashReady 方法");
            return hasInit;
        }

        public virtual void OnADCallBack(string ev)
        {
            TJLogError("请重载 OnADCallBack 方法");
        }
        public virtual void RemoveAd()
        {
            TJLogError("请重载 RemoveAd 方法");
        }

    }
}
