/*
 * Drives the Xiaomi channel through its own Java object: Init passes two keys, registers the
 * callback pair and logs in at once. Pay sends only the amount, as an int.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    public class XiaomiPay : PayBase
    {
        public override void Init(params string[] key)
        {
            jo = new AndroidJavaObject("com.mi.pay.Main");
            jo.Call("init", key[0], key[1]);
            jo.Call("setCallBack", "TJSDK", "OnPayResult");
            OnLoginGame();
        }
        public override void OnLoginGame()
        {
            jo.Call("login");
        }
        public override void Pay(string moneyAmount, string productName, string produceDesc, System.Action<bool> payCallBack)
        {
            mMoneyAmount = moneyAmount;
            mProductName = productName;
            mProduceDesc = produceDesc;
            // int.Parse accepts whole numbers only, so "6.5" throws FormatException before the
            // call; the name and description are stored but never sent.
            jo.Call("pay", int.Parse(mMoneyAmount));
            this.payCallBack = payCallBack;
        }
        public override void OnExitGame()
        {
            jo.Call("onExitGame");
        }
    }
}
