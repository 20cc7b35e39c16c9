using UnityEngine;

namespace Root
{
    public static class ABTestSetUp
    {
        public const string FullAdTimeKey = "FullAdTimeGroup";

        /// <summary>
        /// Puts the player into one of the groups at random, once: a kept group stays.
        /// </summary>
        public static void SetUpTest(string key, int groups)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.SetInt(key, new System.Random().Next(groups));
            }
        }
    }
}
