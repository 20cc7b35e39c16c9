/*
 * Creates the game's data, JSON, time, leaderboard and score services and wraps the calls that use
 * them. Init builds the modules, connects the leaderboard on Android, and loads the play count and
 * first-play flag into fields. Those fields are the in-memory copy, and each setter writes back
 * through the normal data service. SaveData flushes both data services on pause and on quit.
 */
using Root;
using UnityEngine;

/// <summary>
/// Builds the services once, on the first Init. The public members call Init first, so they work
/// even if called before Start runs.
/// </summary>
public class ServicesManager : Singleton<ServicesManager>
{
    #region Key to save
    /// <summary>
    /// These strings are the storage keys. Changing one orphans data already saved under the old
    /// key.
    /// </summary>
    private string shopKey = "ShopKey";
    private string settingKey = "SettingKey";
    private string isFirstPlayKey = "IsFirstPlay";
    private string playTimeKey = "PlayTime";
    private string saveGameKey = "SaveGame";
    #endregion

    private bool isFirstPlay;
    private int playTime;

    /// <summary>
    /// Set before any building happens, so a nested call to Init returns at once rather than
    /// rebuilding.
    /// </summary>
    private bool isInit;

    public IDataService dataNormalService { get; private set; }
    public IDataService dataSecureService { get; private set; }

    public IJsonService jsonService { get; private set; }

    public ITimeService timeService { get; private set; }

    public ILeaderBoardService lbService { get; private set; }

    public IScoreService scoreService { get; private set; }

    public void Init()
    {
        if (isInit) { return; }
        isInit = true;
        // Init Service
        InitBindingInjection();
        // Connect lb
        if (Application.platform == RuntimePlatform.Android)
        { lbService.ConnectService(); }
        // Load data
        playTime = dataNormalService.GetInt(playTimeKey, 0);
        // Defaults to true, so a fresh install counts as a first play until SetNotFirstPlay runs.
        isFirstPlay = dataNormalService.GetBool(isFirstPlayKey, true);
    }
    /// <summary>
    /// The order matters: jsonService must exist before the two data modules that take it, and
    /// dataSecureService and lbService before scoreService.
    /// </summary>
    private void InitBindingInjection()
    {
        jsonService = new JsonDotNetModule();
        timeService = new TimeModule();
        dataNormalService = new PlayerPrefsModule(jsonService);
        dataSecureService = new SecurePlayerPrefsModule(jsonService);
        lbService = new UMLeaderBoardModule();
        scoreService = new ScoreModule(dataSecureService, lbService);
    }

    private void Start()
    {
        Init();
    }

    private void OnApplicationPause(bool isPaused)
    {
        // Only the pause itself triggers a save; resuming does not.
        if (isPaused)
        { SaveData(); }
    }

    private void OnApplicationQuit()
    {
        SaveData();
    }

    #region Leaderboard
    public void UpdateHighScore(int score, string leaderBoardId)
    {
        Init();
        scoreService.SetNewBestHighScore(score, leaderBoardId);
    }
    public int GetHighScore(string leaderBoardId)
    {
        Init();
        return scoreService.GetBestHighScore(leaderBoardId);
    }
    public void SubmitHighScore(string leaderBoardId)
    {
        Init();
        scoreService.SubmitBestHighScore(leaderBoardId);
    }
    public void ShowLeaderBoard()
    {
        Init();
        lbService.ShowLeaderBoard();
    }
    #endregion

    #region logic
    public int GetPlayTime()
    {
        Init();
        return playTime;
    }

    public void PlayOneMoreTime()
    {
        Init();
        // The in-memory count is raised first, then written under playTimeKey.
        playTime = playTime + 1;
        dataNormalService.SetInt(playTimeKey, playTime);
    }

    public bool GetIsFirstPlay()
    {
        Init();
        return isFirstPlay;
    }

    public void SetNotFirstPlay()
    {
        Init();
        isFirstPlay = false;
        dataNormalService.SetBool(isFirstPlayKey, isFirstPlay);
    }

    public T GetSaveGame<T>(T defaultValue)
    {
        Init();
        // The save game goes through the secure data service under saveGameKey, with defaultValue
        // passed along.
        return dataSecureService.GetObject(saveGameKey, defaultValue);
    }

    public void SaveGame(object gameData)
    {
        Init();
        dataSecureService.SetObject(saveGameKey, gameData);
    }

    #endregion

    #region Save Data
    public void SaveData()
    {
        Init();
        dataNormalService.Save();
        dataSecureService.Save();
    }

    public void ClearData()
    {
        Init();
        // This clears every PlayerPrefs key directly, but playTime and isFirstPlay keep their
        // in-memory values because Init does not run again.
        PlayerPrefs.DeleteAll();
    }
    #endregion
}
