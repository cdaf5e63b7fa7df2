/*
 * Base logger that prefixes each message with a fixed tag and the runtime type name; the error
 * variant logs as a Unity warning.
 */
using UnityEngine;

namespace BelviNia.Tools
{
    public class TJLogger
    {
        protected virtual void TJLog(string log)
        {
            Debug.Log("打包工具 -> " + GetType().ToString() + ": " + log);
        }

        protected virtual void TJLogError(string log)
        {
            Debug.LogWarning("打包工具 -> " + GetType().ToString() + ": " + log);
        }
    }
}
