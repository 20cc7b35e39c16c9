// Plain stand-in for the Firebase SDK and its servers: analytics events are printed instead of sent, and
// remote config answers with what the host or a test puts into ServerValues.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available
    }

    public class FirebaseApp
    {
        public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();

        /// <summary>
        /// This always answers Available at once, without the device check the real Firebase SDK
        /// makes.
        /// </summary>
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return Task.FromResult(DependencyStatus.Available);
        }
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        private static bool collectionEnabled = true;

        public static void SetAnalyticsCollectionEnabled(bool enabled)
        {
            collectionEnabled = enabled;
        }

        public static void LogEvent(string name)
        {
            if (collectionEnabled)
            {
                Debug.Log("Firebase: event " + name);
            }
        }

        public static void LogEvent(string name, string parameterName, double parameterValue)
        {
            if (collectionEnabled)
            {
                Debug.Log("Firebase: event " + name + " " + parameterName + "=" + parameterValue.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}

namespace Firebase.RemoteConfig
{
    public static class FirebaseRemoteConfig
    {
        /// <summary>What the server sends on a fetch: set by the host or a test.</summary>
        public static Dictionary<string, object> ServerValues = new Dictionary<string, object>();

        private static IDictionary<string, object> fetched;
        private static IDictionary<string, object> activated = new Dictionary<string, object>();
        private static IDictionary<string, object> defaults = new Dictionary<string, object>();

        // The answer comes back after a round trip, when the caller has gone on.
        public static Task FetchAsync(TimeSpan cacheExpiration)
        {
            // cacheExpiration is ignored here: every fetch copies ServerValues after 50 ms,
            // whereas the real SDK can answer from its cache until that time passes.
            return Task.Delay(50).ContinueWith(task => fetched = new Dictionary<string, object>(ServerValues));
        }

        public static bool ActivateFetched()
        {
            if (fetched == null)
            {
                return false;
            }
            activated = fetched;
            fetched = null;
            return true;
        }

        public static void SetDefaults(IDictionary<string, object> defaults)
        {
            FirebaseRemoteConfig.defaults = new Dictionary<string, object>(defaults);
        }

        public static ConfigValue GetValue(string key)
        {
            if (!activated.TryGetValue(key, out object value))
            {
                defaults.TryGetValue(key, out value);
            }
            return new ConfigValue(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }

    public struct ConfigValue
    {
        public ConfigValue(string stringValue)
        {
            StringValue = stringValue;
        }

        public string StringValue { get; }

        public double DoubleValue => double.TryParse(StringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : 0;
    }
}
