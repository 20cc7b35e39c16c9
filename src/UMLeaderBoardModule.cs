using UnityEngine;

namespace Root
{
    /// <summary>
    /// The leaderboards of the platform's game service, through Unity's Social API.
    /// </summary>
    public class UMLeaderBoardModule : ILeaderBoardService
    {
        public void ConnectService()
        {
            Social.localUser.Authenticate(success => Debug.Log("Leaderboard signed in: " + success));
        }

        public void ShowLeaderBoard()
        {
            Social.ShowLeaderboardUI();
        }

        public void SubmitScore(int score, string leaderBoardId)
        {
            Social.ReportScore(score, leaderBoardId, success => Debug.Log("Score submitted: " + success));
        }
    }
}
