/*
 * Stores ints, bools and JSON-encoded objects in PlayerPrefs. Bools and objects go through the
 * virtual GetInt, SetInt, GetString and SetString, so a subclass that overrides those four changes
 * how every kind of value is stored.
 */
using UnityEngine;

namespace Root
{
    /// <summary>
    /// Keeps data in PlayerPrefs: bools as ints, objects as JSON strings.
    /// </summary>
    public class PlayerPrefsModule : IDataService
    {
        private readonly IJsonService jsonService;

        public PlayerPrefsModule(IJsonService jsonService)
        {
            this.jsonService = jsonService;
        }

        public virtual int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public virtual void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public bool GetBool(string key, bool defaultValue)
        {
            // The default is passed as 1 or 0, so an absent key gives it back. Any stored value
            // other than 1, such as 2, reads as false.
            return GetInt(key, defaultValue ? 1 : 0) == 1;
        }

        public void SetBool(string key, bool value)
        {
            SetInt(key, value ? 1 : 0);
        }

        public T GetObject<T>(string key, T defaultValue)
        {
            string json = GetString(key);
            // A missing key returns defaultValue without calling the JSON service.
            return json == null ? defaultValue : jsonService.FromJson<T>(json);
        }

        public void SetObject(string key, object value)
        {
            SetString(key, jsonService.ToJson(value));
        }

        public void Save()
        {
            PlayerPrefs.Save();
        }

        /// <summary>Null when nothing is kept under the key.</summary>
        protected virtual string GetString(string key)
        {
            return PlayerPrefs.GetString(key, null);
        }

        protected virtual void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }
    }
}
