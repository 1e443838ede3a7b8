using UnityEngine;
using UnityEngine.UI;

public class LifeScript : MonoBehaviour {

	public RawImage Heart1;
	public RawImage Heart2;
	public RawImage Heart3;

	public CollectorScript collectorScript;

	public Animator LoseLifeScreen;

	bool playerIsDead;

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Hearts are lost from 3 down to 1. Losing the last one plays no life sound and ends the game
	/// only once, guarded by playerIsDead and the static gameOver.
	/// </summary>
	public void LoseALife() {
		if (!playerIsDead && !CollectorScript.gameOver) {
			LoseLifeScreen.Play ("BlinkRed", 0, 0f); // also from the beginning 
			if (Heart3.enabled) { 
				staticSoundScript.PlayLoseLifeSound ();
				Heart3.enabled = false; // disable one heart
			} else if (Heart2.enabled) {
				staticSoundScript.PlayLoseLifeSound ();
				Heart2.enabled = false;
			} else {
				Heart1.enabled = false; // disable one heart
				playerIsDead = true; // the player dead
				collectorScript.GameOver (); // make the objects stop working
			}
		}
	}

	/// <summary>
	/// Used by the continue path; playerIsDead must be cleared, or every later loss would be
	/// ignored.
	/// </summary>
	public void Restart() {
		Heart1.enabled = Heart2.enabled = Heart3.enabled = true; // enable the hearts again
		playerIsDead = false; // player is not dead anymore
	}
}
