/*
 * Provides a single persistent GameServicesController, found in the scene or created on demand,
 * for leaderboard and achievement calls. Only ShowLeaderboards and CallbackShowLeaderboardUI do
 * any work: each asks GameData to send locally stored high scores. The other leaderboard and
 * achievement methods have empty bodies, so calling them does nothing.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameServicesController : MonoBehaviour
{
	public static GameServicesController Instance()
	{
		// Unity's overloaded equality treats a destroyed object as null, so a destroyed instance
		// is searched for or created again.
		if (_instance == null)
		{
			_instance = FindObjectOfType<GameServicesController>();
			if (_instance == null)
			{
				// When the scene has no controller, a new GameObject is created to hold one, so
				// this method never returns null.
				_instance = new GameObject("GameServicesController").AddComponent<GameServicesController>();
			}
			// Applied the first time an instance is found or created, so it outlives scene loads
			// and is not searched for again.
			DontDestroyOnLoad(_instance.gameObject);
			if (!_instance.isInit)
			{
				_instance.isInit = true;
			}
		}
		return _instance;
	}

	public void Connect()
	{
	}

	private void OnPlayerConnected()
	{
		Debug.Log("Connected");
	}

	private void OnPlayerDisconnected()
	{
		Debug.Log("Disconnected");
	}

	private void ConnectThenShowLeaderboardUI()
	{
	}

	private void CallbackShowLeaderboardUI()
	{
		GameData.Instance().CheckSendAllLocalHighScore();
	}

	public void ShowLeaderboards()
	{
		// Sends any locally stored high scores through GameData and does not open any leaderboard
		// UI.
		GameData.Instance().CheckSendAllLocalHighScore();
	}

	public void ShowLeaderboardsWithID(string _leaderBoardId)
	{
	}

	public void SubmitScoreToLeaderboard(string _leaderBoardId, int _hiScore)
	{
	}

	public void ShowAchievementsUI()
	{
	}

	public void UnlockAchievementWithID(string achievementID)
	{
	}

	public void IncrementAchievementAchievementWithIdAndPercent(string achievementID, float percent)
	{
	}

	public void SubmitScoreToLeaderboard(int _hiScore)
	{
	}

	public void UnlockAchievement0()
	{
	}

	public void UnlockAchievement1()
	{
	}

	public void UnlockAchievement2()
	{
	}

	public void UnlockAchievement3()
	{
	}

	public void UnlockAchievement4()
	{
	}

	private string leaderBoardId = "NormalLBGet5";

	private string ACHIEVEMENT_0_ID = "25_Points";

	private string ACHIEVEMENT_1_ID = "50_Points";

	private string ACHIEVEMENT_2_ID = "100_Points";

	private string ACHIEVEMENT_3_ID = "200_Points";

	private string ACHIEVEMENT_4_ID = "400_Points";

	private bool isInit;

	private static GameServicesController _instance;
}
