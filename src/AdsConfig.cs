using System;

namespace Root
{
    /// <summary>
    /// Inspector data of one ad source: Appodeal's app key or an AdMob ad unit id.
    /// </summary>
    [Serializable]
    public class AdsConfig
    {
        public string Key;
    }
}
