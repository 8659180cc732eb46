/*
 * Lazily provides one shared component of type T. Instance returns an existing T found in the
 * scene, or else creates a new GameObject named after T that survives scene loads. After any T is
 * destroyed, Instance returns null for the rest of the run, because the flag is never cleared.
 */
namespace Analytics
{
    using UnityEngine;

    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T s_Instance;
        private static bool s_IsDestroyed;

        public static T Instance
        {
            get
            {
                // The flag is static per T, so it blocks only this type's lookups.
                if (s_IsDestroyed)
                {
                    return null;
                }

                if (s_Instance == null)
                {
                    s_Instance = FindObjectOfType(typeof(T)) as T;

                    if (s_Instance == null)
                    {
                        GameObject obj = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(obj);

                        s_Instance = obj.AddComponent(typeof(T)) as T;
                    }
                }

                return s_Instance;
            }
        }

        /// <summary>
        /// Runs for every destroyed T, including a duplicate, and in each case clears the shared
        /// reference and sets the flag.
        /// </summary>
        protected virtual void OnDestroy()
        {
            if (s_Instance)
            {
                Destroy(s_Instance);
            }

            s_Instance = null;
            s_IsDestroyed = true;
        }
    }
}
