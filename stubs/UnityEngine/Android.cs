// Stand-in for the Java side behind Unity's AndroidJavaObject/AndroidJavaClass: the channel payment
// SDKs, the ad SDK, com.tjutil.* and UnityPlayer.currentActivity. No Java is here: every call is
// written to the log; the answers that Java sends back with UnitySendMessage are posted to the
// frame loop. A pay call is answered unpaid; show calls of the ad SDK as a finished ad.
using System;
using System.Globalization;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        /// <summary>What every pay call answers: "1", not paid. Only a test's own call sets another.</summary>
        public static string PayAnswer = "1";

        private static readonly AndroidJavaObject currentActivity = new AndroidJavaObject("com.unity3d.player.UnityPlayer.currentActivity");

        private readonly string className;
        private string callBackObject = "TJSDK";
        private string callBackMethod = "OnPayResult";

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Debug.Log("Java " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
            foreach (object arg in args)
            {
                if (arg is AndroidJavaRunnable) ((AndroidJavaRunnable)arg)();
            }
            switch (methodName)
            {
                case "setCallBack":
                    callBackObject = (string)args[0];
                    callBackMethod = (string)args[1];
                    break;
                case "pay":
                    Answer(PayAnswer);
                    break;
                case "showIncent":
                    Answer("onADComplete");
                    break;
                case "showInsert":
                    Answer("onADClosed");
                    break;
                case "getLanguage":
                    return (T)(object)CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            }
            return default(T);
        }

        /// <summary>Only UnityPlayer.currentActivity is read.</summary>
        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)currentActivity;
        }

        public void Dispose()
        {
        }

        /// <summary>As UnitySendMessage: to the named GameObject's method, on the next frame.</summary>
        private void Answer(string message)
        {
            string target = callBackObject, method = callBackMethod;
            Engine.Post(() =>
            {
                GameObject go = GameObject.Find(target);
                if (go == null) Debug.LogWarning("UnitySendMessage: no GameObject " + target);
                else go.SendMessage(method, message);
            });
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
