/*
 * Gives a MonoBehaviour type one scene-wide instance. Instance finds an existing component or
 * creates a persistent GameObject for it. Awake lets a newly awakened copy replace an older one on
 * another GameObject, destroying the old one, and OnDestroy clears the reference only when the
 * destroyed object is the current one.
 */
using UnityEngine;

/// <summary>
/// MonoBehaviour单例
/// </summary>
/// <typeparam name="T"></typeparam>
namespace BelviNia.TJIOS
{
    public class MonoSingleton<T> : MonoBehaviour where T : Component
    {
        protected void Awake()
        {
            // The newer object wins: the older GameObject is destroyed and this component becomes
            // the instance.
            if (instance != null && instance.gameObject != gameObject)
            {
                Destroy(instance.gameObject);
                instance = GetComponent<T>();
            }
            else if (instance == null)
            {
                instance = GetComponent<T>();
            }
        }
        public static void DestroyInstance()
        {
            if (instance != null) Destroy(instance.gameObject);
            instance = null;
        }
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    // Only an object created here is marked DontDestroyOnLoad; one found in the
                    // scene keeps its normal scene lifetime.
                    instance = (T)FindObjectOfType(typeof(T));
                    if (instance == null)
                    {
                        GameObject obj = new GameObject(typeof(T).Name);
                        instance = obj.AddComponent<T>();
                        DontDestroyOnLoad(obj);
                    }
                }
                return instance;
            }
        }

        public void Setup()
        {

        }
        /// <summary>
        /// Checks for an instance without creating one, unlike Instance.
        /// </summary>
        public static bool IsValidate => instance != null;
        protected void OnDestroy()
        {
            if (instance != null && instance.gameObject == gameObject)
            {
                instance = null;
            }
        }
    }
}
