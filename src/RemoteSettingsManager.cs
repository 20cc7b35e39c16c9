/*
 * Caches two ad settings from Unity Remote Settings in PlayerPrefs and serves them from there.
 * Start subscribes to the Completed event and OnDestroy unsubscribes, so the handler runs only
 * while this object is alive. The getters return PlayerPrefs values and fall back to 1 until a
 * server update has been stored.
 */
using UnityEngine;

public class RemoteSettingsManager : MonoBehaviour
{
    public const string FullAdTypeKey = "FullAdType";
    public const int FullAdTypeDefaultValue = 1;
    public const string MrecInitKey = "MrecInitKey";
    public const int MrecDefaultValue = 1;

    /// <summary>
    /// Looked up by a scene search on every access, and null when absent.
    /// </summary>
    public static RemoteSettingsManager Instance => FindObjectOfType<RemoteSettingsManager>();

    // Start is called before the first frame update
    void Start()
    {
        RemoteSettings.Completed += HandleRemoteSettings;
    }

    void OnDestroy()
    {
        RemoteSettings.Completed -= HandleRemoteSettings;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public int GetMrecInt()
    {
        return PlayerPrefs.GetInt(MrecInitKey, MrecDefaultValue);
    }

    public int GetFullAdInt()
    {
        return PlayerPrefs.GetInt(FullAdTypeKey, FullAdTypeDefaultValue);
    }

    /// <summary>
    /// Only server updates are copied; settingsChanged and serverResponse are ignored. Each key
    /// falls back to its default of 1 if the server lacks it.
    /// </summary>
    private void HandleRemoteSettings(bool wasUpdatedFromServer, bool settingsChanged,  int serverResponse)
    {
        if(wasUpdatedFromServer)
        {
            PlayerPrefs.SetInt(FullAdTypeKey, RemoteSettings.GetInt(FullAdTypeKey, FullAdTypeDefaultValue));
            PlayerPrefs.SetInt(MrecInitKey, RemoteSettings.GetInt(MrecInitKey, MrecDefaultValue));
        }
    }
}
