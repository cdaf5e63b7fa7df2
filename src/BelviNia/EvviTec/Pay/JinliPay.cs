/*
 * Binds the Jinli channel to the current Unity activity. Init takes no keys and only registers the
 * TJSDK/OnPayResult callback pair, while exit is forwarded to the activity's onExitGame.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    public class JinliPay : PayBase
    {
        public override void Init(params string[] key)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
            jo.Call("setCallBack", "TJSDK", "OnPayResult");
        }
        public override void OnExitGame()
        {
            jo.Call("onExitGame");
        }
    }
}
