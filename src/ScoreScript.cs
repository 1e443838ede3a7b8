/*
 * Keeps the score in static fields so other scripts can call AddPoint without a reference. Start
 * resets the score, takes neededBrains from LevelScript and copies the inspector's UI references
 * into static fields. AddPoint updates the text and, in gameThree mode, calls YouWin once score
 * reaches neededBrains. YouWin raises the saved level, fills the coin texts in the saved language
 * and shows the win screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour {

	public static int score;
	public static int neededBrains;
	private static Text ScoreText;
	private static GameObject YouWinScreen;
	public Text levelBonus;
	public Text yourCoins;
	public Text earnedCoins;
	private static Text LevelBonus;
	private static Text YourCoins;
	private static Text EarnedCoins;
	private static Button stFreeCoinsButton;
	public static bool won;
	public Button FreeCoinsButton;
	public RawImage YouWinParent;
	static string yourcoins;
	static string earnedcoins;

	// Use this for initialization
	void Start () {
		score = 0;
		won = false;
		ScoreText = GetComponent<Text>();
		neededBrains = LevelScript.brainsNeeded;
		if (LevelScript.gameThree) {
			ScoreText.text = score.ToString() + "/" + neededBrains.ToString();
		}
		// AddPoint and YouWin use these static copies, so Start must have run in the scene before
		// any point is added.
		MakeThemStatic();
	}

	void MakeThemStatic () {
		YouWinScreen = YouWinParent.gameObject;
		LevelBonus = levelBonus;
		YourCoins = yourCoins;
		EarnedCoins = earnedCoins;
		stFreeCoinsButton = FreeCoinsButton;
	}

	public static void AddPoint (int add) {
		// Setting won makes the win fire once; later points are ignored.
		if (!won && !CollectorScript.gameOver) {
			score += add;
			ScoreText.text = score.ToString();
			if (LevelScript.gameThree) {
				ScoreText.text += "/" + neededBrains.ToString();
			}
			if (score >= neededBrains && LevelScript.gameThree) {
				YouWin();
			}
		}
	}

	static void YouWin () {
		won = true;
		SetNextLevelValues();
		SetLanguage();
		SetUpWinTexts();
		staticSoundScript.PlayWinSound();
		YouWinScreen.SetActive(true);
		AdsScript.EndOfLevel();
	}

	static void SetLanguage () {
		if (PlayerPrefs.GetString("language") == "deutsch") {
			yourcoins = "DEINE COINS: ";
			earnedcoins = "GESAMMELTE COINS: ";
		} else {
			yourcoins = "YOUR COINS: ";
			earnedcoins = "EARNED COINS ";
		}
	}

	static void SetUpWinTexts () {
		staticTapjoyAdsHelper.OnCoinsChanged(LevelScript.levelBonus);
		LevelBonus.text = LevelScript.levelBonus.ToString();
		EarnedCoins.text = earnedcoins + LevelScript.levelBonus.ToString();
		YourCoins.text = yourcoins + PlayerPrefs.GetInt("coins", 0).ToString();
	}

	static void SetNextLevelValues () {
		// A missing saved level counts as 1, so the first win stores 2.
		int levelSP = PlayerPrefs.GetInt("level", 1);
		PlayerPrefs.SetInt("level", levelSP + 1);
	}
}
