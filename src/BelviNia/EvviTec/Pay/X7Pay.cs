/*
 * Drives the X7 channel through its own Java object, passing two keys to init before registering
 * the callback pair; payment and exit are the PayBase defaults.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    public class X7Pay : PayBase
    {
        public override void Init(params string[] key)
        {
            jo = new AndroidJavaObject("com.x7pay.Main");
            jo.Call("init", key[0], key[1]);
            jo.Call("setCallBack", "TJSDK", "OnPayResult");
        }
    }
}
