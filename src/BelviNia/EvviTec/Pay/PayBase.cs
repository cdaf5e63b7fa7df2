/*
 * Shared core for every Android channel: subclasses set jo in Init and may replace how Pay formats
 * its call, while OnPayResult here turns the Java side's result code into the caller's callback.
 * Pay stores the amount, name and description so the success path can report them to AnalyzePay
 * later. The init, login and switch-account hooks only log a warning unless overridden, and exit
 * falls back to TJTools.QuitGame.
 */
using System;
using BelviNia.Tools;
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    public class PayBase : TJLogger
    {
        /// <summary>
        /// Set by each subclass's Init; Pay and the overridden hooks call through it, so they throw
        /// if Init has not run.
        /// </summary>
        protected AndroidJavaObject jo;
        /// <summary>
        /// Holds the callback of the latest Pay; it is not cleared after a result arrives.
        /// </summary>
        protected Action<bool> payCallBack;
        protected string mMoneyAmount;
        protected string mProductName;
        protected string mProduceDesc;
        
        public virtual void Init(params string[] key)
        {
            TJLogError("请重载 Init 方法");
        }
        public virtual void Pay(string moneyAmount, string productName, string produceDesc, Action<bool> payCallBack)
        {
            mMoneyAmount = moneyAmount;
            mProductName = productName;
            mProduceDesc = produceDesc;
            jo.Call("pay", moneyAmount, productName, produceDesc);
            this.payCallBack = payCallBack;
        }
        /// <summary>
        /// Maps "0" to success, "1" to failure and "-1" to cancel; any other string is ignored and
        /// the callback is not called. Only success reports the stored amount and name to
        /// AnalyzePay, after the callback has run.
        /// </summary>
        public virtual void OnPayResult(string result)
        {
            if ("0" == result)
            {
                TJLog("TJSDK---支付成功");
                if (payCallBack != null) payCallBack(true);
                TJSingleton<TJSDK>.Instance.AnalyzePay(mMoneyAmount, mProductName, null);
            }
            else if ("1" == result)
            {
                TJLog("TJSDK---支付失败");
                if (payCallBack != null) payCallBack(false);
            }
            else if ("-1" == result)
            {
                TJLog("TJSDK---支付取消");
                if (payCallBack != null) payCallBack(false);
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
            Tools.TJTools.Instance.QuitGame();
        }
    }
}
