using UnityEngine;

public class GameCenterScript : MonoBehaviour {
    string leaderboardID = "com.sytedor.daldenor.leaderboard1";

    bool loggedIn = false;

	// Use this for initialization
	void Start () {
        Authenticate();
    }

    void Authenticate()
    {
        // The callback sets loggedIn even when success is false, so authentication is tried only
        // once.
        if (!loggedIn)
            Social.localUser.Authenticate(success => { loggedIn = true; });
    }

    public void ReportScoreToLeaderboard()
    {
        Authenticate();

        // loggedIn is set asynchronously, so on the first call this is usually still false.
        if (loggedIn)
        {
            // Reports the chosen mode's best score, kept by CollectorScript under mode + "highscore",
            // or 0 when none is saved.
            Social.ReportScore(PlayerPrefs.GetInt(PlayerPrefs.GetString("mode", "easy") + "highscore", 0), leaderboardID, success => { });
            Social.ShowLeaderboardUI();
        }
    }
}
