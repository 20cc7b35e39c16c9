using UnityEngine;

/// <summary>
/// The game's own data. Ads are on unless the player's no-ads purchase is kept under NoAdsKey; this
/// project holds no purchase code, so nothing here writes it.
/// </summary>
public class GameData
{
    public const string NoAdsKey = "NoAds";

    private const string leaderBoardId = "NormalLBGet5";

    private static GameData instance;

    public static GameData Instance()
    {
        if (instance == null)
        {
            instance = new GameData();
        }
        return instance;
    }

    public bool GetIsAds()
    {
        return PlayerPrefs.GetInt(NoAdsKey, 0) == 0;
    }

    public void CheckSendAllLocalHighScore()
    {
        ServicesManager.Instance.SubmitHighScore(leaderBoardId);
    }
}
