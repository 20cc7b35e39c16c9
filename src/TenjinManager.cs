using UnityEngine;

public class TenjinManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        BaseTenjin instance = Tenjin.getInstance("YOUR_TENJIN_API_KEY");
        instance.Connect();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Connecting again on resume starts a new Tenjin session each time the app returns to the
    /// foreground. Nothing is sent on pause.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            // App resumed. Start Tenjin session.
            BaseTenjin instance = Tenjin.getInstance("YOUR_TENJIN_API_KEY");
            instance.Connect();
        }
    }
}
