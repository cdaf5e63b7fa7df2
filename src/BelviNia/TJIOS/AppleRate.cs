using System.Runtime.InteropServices;
using UnityEngine;

namespace BelviNia.TJIOS
{
    public class AppleRate : MonoSingleton<AppleRate>
    {
        [DllImport("__Internal")]
        private static extern void rateApp(int appid);

        /// <summary>
        /// 给app评分
        /// </summary>
        /// <param name="appid">上架的app的id</param>
        public void RateApp(int appid)
        {
#if UNITY_EDITOR
#else
             rateApp(appid);
#endif
        }

    }
}
