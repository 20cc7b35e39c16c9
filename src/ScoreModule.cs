/*
 * Keeps the best score for each leaderboard under BestHighScore_ followed by the board id.
 * Submitting sends that kept best, not the score just played.
 */
namespace Root
{
    /// <summary>
    /// Keeps the best score of each leaderboard in the data service and sends it to the leaderboard.
    /// </summary>
    public class ScoreModule : IScoreService
    {
        private const string bestHighScoreKey = "BestHighScore_";

        private readonly IDataService dataService;
        private readonly ILeaderBoardService lbService;

        public ScoreModule(IDataService dataService, ILeaderBoardService lbService)
        {
            this.dataService = dataService;
            this.lbService = lbService;
        }

        public void SetNewBestHighScore(int score, string leaderBoardId)
        {
            // Only a strictly higher score is written. With nothing kept the best reads as 0, so a
            // score of 0 or below writes nothing.
            if (score > GetBestHighScore(leaderBoardId))
            {
                dataService.SetInt(bestHighScoreKey + leaderBoardId, score);
            }
        }

        public int GetBestHighScore(string leaderBoardId)
        {
            return dataService.GetInt(bestHighScoreKey + leaderBoardId, 0);
        }

        public void SubmitBestHighScore(string leaderBoardId)
        {
            // Sends 0 when no best is kept for this board.
            lbService.SubmitScore(GetBestHighScore(leaderBoardId), leaderBoardId);
        }
    }
}
