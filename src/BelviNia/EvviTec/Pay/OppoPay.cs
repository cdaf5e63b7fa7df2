/*
 * Binds the OPPO channel to the current activity with no keys; Pay converts the amount to a whole
 * number before the Java call.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    public class OppoPay : PayBase
    {
        public override void Init(params string[] key)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
            jo.Call("setCallBack", "TJSDK", "OnPayResult");
        }
        public override void Pay(string moneyAmount, string productName, string produceDesc, System.Action<bool> payCallBack)
        {
            mMoneyAmount = moneyAmount;
            mProductName = productName;
            mProduceDesc = produceDesc;
            // The cast truncates toward zero, so "6.9" is sent as 6, while the untouched string
            // stays stored for the success report; a non-numeric amount makes float.Parse throw
            // before anything is sent.
            jo.Call("pay", (int)float.Parse(moneyAmount), productName, produceDesc);
            this.payCallBack = payCallBack;
        }
        public override void OnExitGame()
        {
            jo.Call("onExitGame");
        }
    }
}
