using UnityEngine;

namespace Root
{
    /// <summary>
    /// Gives the scene's T, creating it on a new GameObject when the scene has none, and keeps it
    /// across scene loads.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T Instance
        {
            get
            {
                T instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                DontDestroyOnLoad(instance.gameObject);
                return instance;
            }
        }
    }
}
