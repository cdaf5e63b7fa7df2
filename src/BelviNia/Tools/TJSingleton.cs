using UnityEngine;

namespace BelviNia.Tools
{
    /// <summary>
    /// MonoBehaviour单例，即 TJIOS.MonoSingleton
    /// </summary>
    public class TJSingleton<T> : TJIOS.MonoSingleton<T> where T : Component
    {
    }
}
