using UnityEngine;
using daldenor;

/// <summary>
/// Leaderboards: gameNum 1 is the easy mode, 2 the hard mode, each with the best score that
/// CollectorScript stores under mode + "highscore".
/// </summary>
public class GoogleServicesScript : MonoBehaviour
{
	public void PostScore(int gameNum)
	{
		if (Social.localUser.authenticated)
		{
			ReportAndShow(gameNum);
		}
		else
		{
			Social.localUser.Authenticate(success =>
			{
				if (success)
					ReportAndShow(gameNum);
			});
		}
	}

	void ReportAndShow(int gameNum)
	{
		if (gameNum == 1)
		{
			Social.ReportScore(PlayerPrefs.GetInt("easyhighscore", 0), GPGSIDs.leaderboard_easy, success => { });
		}
		else if (gameNum == 2)
		{
			Social.ReportScore(PlayerPrefs.GetInt("hardhighscore", 0), GPGSIDs.leaderboard_hard, success => { });
		}
		Social.ShowLeaderboardUI();
	}
}
