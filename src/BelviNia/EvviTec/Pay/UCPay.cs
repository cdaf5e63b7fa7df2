/*
 * Binds the UC channel to the current activity. Init registers the callback pair first, then
 * passes two keys to init and starts login, while payment uses the PayBase default.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    public class UCPay : PayBase
    {
        /// <summary>
        /// Orientation names as plain strings; Init does not read them itself.
        /// </summary>
        public class Direction
        {
            public const string landscape = "landscape";
            public const string portrait = "portrait";
        }
        public override void Init(params string[] key)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
            jo.Call("setCallBack", "TJSDK", "OnPayResult");
            jo.Call("init", key[0], key[1]);
            OnLoginGame();
        }
        public override void OnLoginGame()
        {
            jo.Call("login");
        }
        public override void OnExitGame()
        {
            jo.Call("onExitGame");
        }
    }
}
