/*
 * Binds the YYB channel to the current activity: Init registers the callback pair, passes one key
 * and logs in as a guest right away. Pay drops any fraction from the amount and sends it as a
 * string.
 */
using System;
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    public class YYBPay : PayBase
    {
        public override void Init(params string[] key)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
            jo.Call("setCallBack", "TJSDK", "OnPayResult");
            jo.Call("init", key[0] );
            OnLoginGame();
        }
        public override void OnLoginGame()
        {
            jo.Call("login_guest");
        }
        public override void OnSwitchAccount()
        {
            jo.Call("doSdkSwitchAccount");
        }
        public override void Pay(string moneyAmount, string productName, string produceDesc, Action<bool> payCallBack)
        {
            mMoneyAmount = moneyAmount;
            mProductName = productName;
            mProduceDesc = produceDesc;
            // The int cast truncates, so "6.99" is sent as "6"; the full string stays stored for
            // the success report.
            jo.Call("pay", ((int)float.Parse(moneyAmount)).ToString(), productName, produceDesc);
            this.payCallBack = payCallBack;
        }
    }
}
