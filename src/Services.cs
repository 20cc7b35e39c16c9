/*
 * Declares the contracts the modules implement: storage, JSON, time, leaderboards and scores.
 * ScoreModule is built on an IDataService and an ILeaderBoardService, and PlayerPrefsModule on an
 * IJsonService.
 */
namespace Root
{
    public interface IDataService
    {
        int GetInt(string key, int defaultValue);
        void SetInt(string key, int value);
        bool GetBool(string key, bool defaultValue);
        void SetBool(string key, bool value);
        T GetObject<T>(string key, T defaultValue);
        void SetObject(string key, object value);
        void Save();
    }

    public interface IJsonService
    {
        string ToJson(object value);
        T FromJson<T>(string json);
    }

    /// <summary>
    /// Declares no members, and TimeModule implements it as such.
    /// </summary>
    public interface ITimeService
    {
    }

    public interface ILeaderBoardService
    {
        void ConnectService();
        void ShowLeaderBoard();
        void SubmitScore(int score, string leaderBoardId);
    }

    public interface IScoreService
    {
        void SetNewBestHighScore(int score, string leaderBoardId);
        int GetBestHighScore(string leaderBoardId);
        void SubmitBestHighScore(string leaderBoardId);
    }
}
