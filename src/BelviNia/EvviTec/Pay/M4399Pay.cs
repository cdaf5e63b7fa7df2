/*
 * Drives the 4399 channel through its own Java object instead of the current activity. Init needs
 * three keys, the third parsed as an int. Pay forwards only the amount and the name, but still
 * stores the description for the base result handling.
 */
using System;
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    public class M4399Pay : PayBase
    {
        /// <summary>
        /// Numeric direction codes kept as strings; each is integer text, so int.Parse in Init
        /// would accept any of them.
        /// </summary>
        public class Direction
        {
            public const string landscape = "0";
            public const string portrait = "1";
            public const string landscape_op = "8";
            public const string portrait_op = "9";
        }

        public override void Init(params string[] key)
        {
            jo = new AndroidJavaObject("com.m4399Pay.Main");
            jo.Call("init", key[0], key[1], int.Parse(key[2]));
        }
        public override void Pay(string moneyAmount, string productName, string produceDesc, Action<bool> payCallBack)
        {
            mMoneyAmount = moneyAmount;
            mProductName = productName;
            mProduceDesc = produceDesc;
            jo.Call("pay", moneyAmount, productName);
            this.payCallBack = payCallBack;
        }
        public override void OnPayResult(string result)
        {
            // Defers fully to PayBase, so result codes map the same way as other channels.
            base.OnPayResult(result);
        }
    }
}
