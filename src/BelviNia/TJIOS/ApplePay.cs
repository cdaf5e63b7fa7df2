/*
 * Bridges iOS in-app purchase and restore to native code. Each call stores the caller's callback
 * in one static field and passes the static PayResultCallback to native code, which forwards every
 * result to whichever callback was stored last.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using AOT;

namespace BelviNia.TJIOS
{
    public class ApplePay : MonoSingleton<ApplePay>
    {
        public delegate void PayResultDelegate(string goodID, bool success);

        [DllImport("__Internal")]
        private static extern void pay(string goodID, PayResultDelegate callBack);

        [DllImport("__Internal")]
        private static extern void restorePay(PayResultDelegate callBack);

        /// <summary>
        /// Shared by Pay and RestorePay; a new call replaces the previous callback, so an earlier
        /// request's late result reaches the newer caller.
        /// </summary>
        private static PayResultDelegate payResultDelegate = null;

        public void Pay(string goodID, Action<string, bool> callBack)
        {
            payResultDelegate = ((gID, success) =>
            {
                callBack(gID, success);
            });
            pay(goodID, new PayResultDelegate(PayResultCallback));
        }

        public void RestorePay(Action<string, bool> callBack)
        {
            payResultDelegate = ((goodID, success) =>
            {
                callBack(goodID, success);
            });
            restorePay(new PayResultDelegate(PayResultCallback));
        }

        /// <summary>
        /// Under AOT compilation native code can only call back into a static method marked this
        /// way, which is why results pass through here instead of going straight to the lambda.
        /// </summary>
        [MonoPInvokeCallback(typeof(PayResultDelegate))]
        static void PayResultCallback(string goodID, bool success)
        {
            if (payResultDelegate != null)
            {
                payResultDelegate(goodID, success);
            }
        }
    }
}
