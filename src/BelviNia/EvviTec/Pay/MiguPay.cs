/*
 * Drives the Migu channel through its own Java object, which needs no keys. Payment is by billing
 * index instead of amount; the index is stored where other channels keep the amount, so the base
 * success path reports it to AnalyzePay.
 */
using System;
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    public class MiguPay : PayBase
    {
        public override void Init(params string[] key)
        {
            jo = new AndroidJavaObject("com.migu.Main");
            jo.Call("init");
            jo.Call("setCallBack", "TJSDK", "OnPayResult");
        }
        public override void Pay(string billingIndex, string productName, string produceDesc, Action<bool> payCallBack)
        {
            mMoneyAmount = billingIndex;
            mProductName = productName;
            mProduceDesc = produceDesc;
            jo.Call("pay", 2, billingIndex);
            this.payCallBack = payCallBack;
        }
        public override void OnExitGame()
        {
            jo.Call("onExitGame");
        }
    }
}
