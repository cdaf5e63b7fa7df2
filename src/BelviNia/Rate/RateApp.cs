/*
 * Sends the player to a store rating page by handing a channel name to a helper Java object that
 * is created once and cached statically. It also persists a rating origin time and a has-rated
 * flag in PlayerPrefs.
 */
using System.Runtime.InteropServices;
using UnityEngine;

namespace BelviNia.Rate
{
    /// <summary>
    /// 跳转评分控件
    /// </summary>
    public class RateApp
    {
        private static int day = 2;
        /// <summary>
        /// Stored as a string because PlayerPrefs has no long type; reads as 0 when unset, and
        /// long.Parse throws if the stored text is not a number.
        /// </summary>
        private static long OriginTime
        {
            get
            {
                return long.Parse(PlayerPrefs.GetString("OriginTime", "0"));
            }
            set
            {
                PlayerPrefs.SetString("OriginTime", value.ToString());
            }
        }

        /// <summary>
        /// Kept as 0 or 1 in PlayerPrefs; any nonzero stored int reads back as true.
        /// </summary>
        private static bool HasRate
        {
            get
            {
                return System.Convert.ToBoolean(PlayerPrefs.GetInt("HasRate", 0));
            }
            set
            {
                PlayerPrefs.SetInt("HasRate", System.Convert.ToInt32(value));
            }
        }
        static AndroidJavaObject jo;

        [DllImport("__Internal")]
        private static extern void rateApp(int appid);

        /// <summary>
        /// 渠道枚举
        /// </summary>
        public enum Channel
        {
            baidu,
            m4399,
            lenovo,
            jinli,
            oppo,
            vivo,
            haoyou,
            taptap,
            google,
            appstore,
        }

        /// <summary>
        /// 跳转评价渠道入口
        /// </summary>
        /// <param name="channel">渠道</param>
        public static void RateGame(Channel channel = Channel.appstore)
        {
            // Created on the first call and reused afterwards.
            if (jo == null)
            {
                jo = new AndroidJavaObject("com.tjutil.JumpRate");
            }
            // Sends the enum member's name, so Channel.oppo is passed as "oppo"; renaming a member
            // changes what the Java side receives.
            jo.Call("rate", channel.ToString());
        }
    }
}
