using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits at the bottom of the play field: brains reaching it cost a life, and projectiles reaching
/// it are removed.
/// </summary>
public class CollectorScript : MonoBehaviour {

	public GameObject goScreen;
	public GameObject SaveGoScreen;
	public GameObject newHighscore;

	private int savemePrice  = 100;

	public static CollectorScript collectorReference;
	public GameObject[] DestroyOnGameOver;

	/// <summary>
	/// Static so other scripts can check it without a reference; Awake resets it because a static
	/// keeps its value across scene reloads.
	/// </summary>
	public static bool gameOver;

	public LifeScript lifeScript;

	public Text scoreText;
	public Text highscoreText;

	public bool saveMeOption;

	public bool gameThree;

	int coins;

	private void Awake()
	{
		gameOver = false;
	}

	void Start()
	{
		collectorReference = this;
		if (!staticSoundScript.music.isPlaying) {
			staticSoundScript.music.Play (); // play the background music
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "brain") {
			if (!ScoreScript.won) {
				lifeScript.LoseALife (); // the brains shouldn't fall that fast
                                          // check ScoreScript.won, because gameThree '+200' have effect on ScoreScript.score, but it's not the original score
			}
		}
		if (other.gameObject.tag == "projectile") {
			Destroy (other.gameObject); // the projectiles shouldn't be stopped by the collector
		}
	}

	public void SaveMe() {
		staticSoundScript.PlayButtonSound();
		coins = PlayerPrefs.GetInt ("coins", 0);
		// A continue costs 100 coins and the deduction goes through the Tapjoy helper; without
		// enough coins, the helper's not-enough screen is shown instead.
		if (coins >= savemePrice) {
			staticTapjoyAdsHelper.OnCoinsChanged (-savemePrice);
			Continue ();
		} else {
			staticTapjoyAdsHelper.ShowNEGS ();
		}
	}

	public void ShowFreeCoinsScreen() {
		staticSoundScript.PlayButtonSound();
		staticTapjoyAdsHelper.ShowFreeGemsScreen ();
	}

	/// <summary>
	/// Reactivates what GameOver only deactivated and refills the hearts, so LoseALife works again.
	/// </summary>
	void Continue() {
		staticSoundScript.PlayButtonSound();
		SaveGoScreen.SetActive (false);
		ActivateTheObjects ();
		gameOver = false;
		lifeScript.Restart (); // lets play again
	}

	public void GiveUp() {
		staticSoundScript.PlayButtonSound();
		SaveGoScreen.SetActive (false);
		RealGameOver ();
	}

	/// <summary>
	/// With saveMeOption the objects are only deactivated so that a continue can bring them back;
	/// without it they are destroyed for good.
	/// </summary>
	public void GameOver() {
		if (saveMeOption) {
			staticTapjoyAdsHelper.UpdateCoinText ();
			gameOver = true;
			DeactivateTheObjects (); // like the cannon, brainCreator..
			SaveGoScreen.SetActive (true); 
		} else {
			RealGameOver ();
		}
		staticSoundScript.PlayGameOverSound (); // play the game over sound
	}

	void RealGameOver() {
		gameOver = true;
		DestroyTheObjects (); // like the cannon, brainCreator..
		// Game three shows no end score and stores no highscore.
		if (!gameThree) {
			SetUpEndScore ();
		}
		goScreen.SetActive (true); // lets show the game over and the score card
		AdsScript.EndOfLevel ();
	}

	// check score and highscore
	void SetUpEndScore() {		
		int score = ScoreScript.score; 
		string levelMode = PlayerPrefs.GetString ("mode", "easy");
		// Highscores are kept per mode under the key mode + "highscore", for example
		// "easyhighscore".
		int highscore = PlayerPrefs.GetInt (levelMode + "highscore", 0);

		if (score > highscore) {
			PlayerPrefs.SetInt (levelMode + "highscore", score);
			highscore = score;
			newHighscore.SetActive (true); // this is the news highscore UI
		}

		scoreText.text = score.ToString (); // just the plain score
		highscoreText.text = highscore.ToString ();
	}

	/// <summary>
	/// Destroy is final; after this the continue path can no longer reactivate these objects.
	/// </summary>
	public void DestroyTheObjects() {
		foreach (GameObject g in DestroyOnGameOver) {
			Destroy (g);
		}
	}

	void DeactivateTheObjects() {
		foreach (GameObject g in DestroyOnGameOver) {
			g.SetActive (false);
		}
	}

	void ActivateTheObjects() {
		foreach (GameObject g in DestroyOnGameOver) {
			g.SetActive (true);
		}
	}

}
