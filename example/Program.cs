// The start: plays Unity's part for the game's first scene on a phone. It builds the scene, sends Awake
// and Start, lets the remote settings come in, runs frames, pauses and resumes once, and quits. What the
// scripts log is what it prints.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Firebase.RemoteConfig;
using Root;
using UnityEngine;

Application.platform = RuntimePlatform.Android;
Screen.width = 1080;
Screen.height = 2340;

// What the servers would answer, for the services' stand-ins.
FirebaseRemoteConfig.ServerValues = new Dictionary<string, object> { ["ShowAdTime"] = 30, ["CountryTier"] = 2 };
RemoteSettings.ServerValues = new Dictionary<string, int> { [RemoteSettingsManager.FullAdTypeKey] = 1, [RemoteSettingsManager.MrecInitKey] = 1 };

List<GameObject> scene = new List<GameObject>
{
    Create<FirebaseManager>(), Create<RemoteSettingsManager>(), Create<FBManager>(), Create<KochavaManager>(),
    Create<TenjinManager>(), Create<ServicesManager>(), Create<AdManager>(), Create<BoxCollider2D>("Board")
};
scene.Last().AddComponent<ScaleToScreen>();

// The inspector fields of AdManager, as the scene holds them.
AdManager adManager = AdManager.Instance;
foreach (var field in typeof(AdManager).GetFields().Where(field => field.FieldType == typeof(AdsConfig)))
{
    field.SetValue(adManager, new AdsConfig { Key = "id-" + field.Name });
}

scene.ForEach(gameObject => gameObject.SendMessage("Awake"));
scene.ForEach(gameObject => gameObject.SendMessage("Start"));
RemoteSettings.ForceUpdate();

Stopwatch frameClock = Stopwatch.StartNew();
for (int frame = 0; frame < 10; frame++)
{
    Thread.Sleep(50);
    Time.unscaledDeltaTime = (float)frameClock.Elapsed.TotalSeconds;
    frameClock.Restart();
    scene.ForEach(gameObject => gameObject.SendMessage("Update"));
}

scene.ForEach(gameObject => gameObject.SendMessage("OnApplicationPause", true));
scene.ForEach(gameObject => gameObject.SendMessage("OnApplicationPause", false));
scene.ForEach(gameObject => gameObject.SendMessage("OnApplicationQuit"));

static GameObject Create<T>(string name = null) where T : Component
{
    GameObject gameObject = new GameObject(name ?? typeof(T).Name);
    gameObject.AddComponent<T>();
    return gameObject;
}
