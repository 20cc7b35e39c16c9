// Plain stand-in for the Unity engine: only the members that the scripts call. The host (example/ or a
// test) plays Unity's part: it builds the scene, sets the screen, platform and frame time, and sends
// Awake, Start, Update and the application messages through GameObject.SendMessage.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<GameObject> Scene = new List<GameObject>();

        public static T FindObjectOfType<T>() where T : Object
        {
            return Scene.SelectMany(gameObject => gameObject.Components).OfType<T>().FirstOrDefault();
        }

        // No scene is ever unloaded here, so every object already lives on.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static void Destroy(GameObject gameObject)
        {
            gameObject.SendMessage("OnDestroy");
            Scene.Remove(gameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();

        public GameObject(string name)
        {
            Scene.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            Components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in Components.ToList())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public enum RuntimePlatform
    {
        LinuxEditor,
        Android
    }

    // Set by the host, as the phone would.
    public static class Application
    {
        public static RuntimePlatform platform;
    }

    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public static class Time
    {
        public static float unscaledDeltaTime;
    }

    /// <summary>
    /// Kept in memory, safe for Firebase's background continuations, and written by Save to a file in
    /// the working folder, from which the next launch reads them back.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";

        private static readonly ConcurrentDictionary<string, object> values = File.Exists(FileName)
            ? JsonConvert.DeserializeObject<ConcurrentDictionary<string, object>>(File.ReadAllText(FileName))
            : new ConcurrentDictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is int or long ? Convert.ToInt32(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        public static void Save()
        {
            File.WriteAllText(FileName, JsonConvert.SerializeObject(values));
        }
    }

    /// <summary>
    /// The engine's remote settings. ServerValues is what its server would send, set by the host or a
    /// test; until then an update comes back as not from the server and changes nothing.
    /// </summary>
    public static class RemoteSettings
    {
        public static Dictionary<string, int> ServerValues;

        private static Dictionary<string, int> current = new Dictionary<string, int>();

        public static event Action<bool, bool, int> Completed;

        public static int GetInt(string key, int defaultValue)
        {
            return current.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void ForceUpdate()
        {
            bool fromServer = ServerValues != null;
            bool changed = fromServer && !(ServerValues.Count == current.Count && !ServerValues.Except(current).Any());
            if (fromServer)
            {
                current = new Dictionary<string, int>(ServerValues);
            }
            Completed?.Invoke(fromServer, changed, fromServer ? 200 : 0);
        }
    }

    /// <summary>
    /// Stand-in for the platform's sign-in and leaderboard service: it signs the local user in, and
    /// prints the scores it is sent and the leaderboard it shows.
    /// </summary>
    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log(localUser.authenticated ? "Social: score " + score + " reported to " + board : "Social: not signed in");
            callback(localUser.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("Social: leaderboard shown");
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}

namespace UnityEngine.UI
{
    // Named by AdManager's using; nothing in it is called.
    internal static class Namespace
    {
    }
}
