using UnityEngine;
using TapjoyUnity;

/// <summary>
/// Level-end ads. Whether ads are on is read once from the "ads" pref, which RemoveAds sets to 0
/// when they are bought away.
/// </summary>
public static class AdsScript
{
	static bool adsOn = PlayerPrefs.GetInt("ads", 1) != 0;
	static TJPlacement levelEndAd;

	public static void EndOfLevel()
	{
		if (adsOn)
		{
			if (levelEndAd == null)
				levelEndAd = TJPlacement.CreatePlacement("LevelEnd");
			// Not asked for by the player, so a missing ad shows no screen.
			TapjoyAdsScript.SetUpTapjoyConnection(levelEndAd, false);
		}
	}

	//for the rest of the run
	public static void RemoveAds()
	{
		adsOn = false;
	}
}
