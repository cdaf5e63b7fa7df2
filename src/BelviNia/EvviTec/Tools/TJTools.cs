/*
 * Wraps a helper Java object for language lookup, quitting, opening apps and links, clipboard copy
 * and toasts. The object is created on first use through the jo property. If creation fails it
 * stays null and each helper quietly does nothing, except GetLanguage, which returns null, and
 * QuitGame, which falls back to Application.Quit. One lazily created instance is shared through
 * Instance.
 */
using BelviNia.Tools;
using UnityEngine;

namespace BelviNia.EvviTec.Tools
{
    public class TJTools : TJLogger
    {
        private static TJTools instance;
        private AndroidJavaObject _jo;
        /// <summary>
        /// Created on the first read; no lock guards the creation.
        /// </summary>
        public static TJTools Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TJTools();
                }
                return instance;
            }
        }
        /// <summary>
        /// A failed construction is swallowed and leaves _jo null, so the next access tries to
        /// create it again.
        /// </summary>
        private AndroidJavaObject jo
        {
            get
            {
                if (_jo == null)
                {
                    try
                    {
                        _jo = new AndroidJavaObject("com.tjutil.Tools");
                    }
                    catch
                    {
                        _jo = null;
                    }
                }
                return _jo;
            }
        }

        /// <summary>
        /// 获取语言
        /// </summary>
        public string GetLanguage()
        {
            string language = jo?.Call<string>("getLanguage");
            TJLog("获取语言：" + language);
            return language;
        }

        /// <summary>
        /// 退出游戏
        /// </summary>
        public void QuitGame()
        {
            TJLog("退出游戏");
            // Falls back to Unity's own quit when the helper object could not be created.
            if (jo != null)
            {
                jo.Call("quitGame");
            }
            else
            {
                Application.Quit();
            }
        }

        /// <summary>
        /// 打开app
        /// </summary>
        /// <param name="packageName">包名</param>
        public void OpenApp(string packageName)
        {
            TJLog("打开应用");
            jo?.Call("openApp", packageName);
        }
        /// <summary>
        /// 打开app指定活动
        /// </summary>
        /// <param name="packageName">包名</param>
        /// <param name="activityName">包名.活动名</param>
        public void OpenApp(string packageName, string activityName)
        {
            TJLog("打开应用");
            jo?.Call("openApp", packageName, activityName);
        }

        /// <summary>
        /// 复制字符串
        /// </summary>
        /// <param name="copy">复制内容</param>
        public void CopyString(string copy)
        {
            TJLog("打开应用");
            // The Java call is queued on the Android UI thread through TJSDK; jo is read when that
            // action runs, not when CopyString is called.
            TJSingleton<TJSDK>.Instance.runOnAndroidUiThread(() => jo?.Call("copyString", copy));
        }

        /// <summary>
        /// 打开链接
        /// </summary>
        /// <param name="url">目标链接</param>
        public void OpenUrl(string url)
        {
            TJLog("打开链接");
            jo?.Call("openUrl", url);
        }

        /// <summary>
        /// 展示toast
        /// </summary>
        /// <param name="msg">内容</param>
        public void ShowToast(string msg)
        {
            TJLog("提示消息");
            jo?.Call("showToast", msg);
        }
    }
}
