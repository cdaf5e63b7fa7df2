using System.Runtime.InteropServices;
using UnityEngine;

namespace BelviNia.TJIOS
{
    public class LocalPush : MonoSingleton<LocalPush>
    {
        [DllImport("__Internal")]
        private static extern void registerLocalNotification(int notifyTime, string message);

        [DllImport("__Internal")]
        private static extern void cancelLocalNotification();

        /// <summary>
        /// 注册一次推送通知
        /// </summary>
        /// <param name="notifyTime">设置时间</param>
        /// <param name="message">推送信息</param>
        public void RegisterLocalNotification(int notifyTime, string message)
        {
#if UNITY_EDITOR
#else
                registerLocalNotification(notifyTime, message);
#endif
        }

        /// <summary>
        /// 取消全部推送通知
        /// </summary>
        public void CancelLocalNotification()
        {
#if UNITY_EDITOR
#else
                cancelLocalNotification();
#endif
        }
    }
}
