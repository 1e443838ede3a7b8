/*
 * UI button handlers that each play the button sound, then either switch scene by name or open the
 * free-coins offer screen through staticTapjoyAdsHelper.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CommonButtonScript : MonoBehaviour {

	public void Restart() {
		staticSoundScript.PlayButtonSound ();
		// Uses the current scene's own name, so the same handler restarts whichever scene holds
		// the button.
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

	public void Menu() {
		staticSoundScript.PlayButtonSound ();
		// Scene names must match scenes added to the build settings, or LoadScene fails.
		SceneManager.LoadScene ("Menu");
	}

	public void Play() {
		staticSoundScript.PlayButtonSound ();
		SceneManager.LoadScene ("Game"); // game scene
	}

	public void Shop() {
		staticSoundScript.PlayButtonSound ();
		SceneManager.LoadScene ("Shop");
	}

	public void CannonSkillsShop() {
		staticSoundScript.PlayButtonSound ();
		SceneManager.LoadScene ("CannonSkillsShop");
	}

	public void CannonUpgradeShop() {
		staticSoundScript.PlayButtonSound ();
		SceneManager.LoadScene ("CannonUpgradeShop");
	}

	public void GameUpgradeShop() {
		staticSoundScript.PlayButtonSound ();
		SceneManager.LoadScene ("GameUpgradeShop");
	}

	public void ItemShop() {
		staticSoundScript.PlayButtonSound ();
		SceneManager.LoadScene ("ItemShop");
	}

	public void ShowFreeCoinsScreen() {
		staticSoundScript.PlayButtonSound();
		staticTapjoyAdsHelper.ShowFreeGemsScreen ();
	}

}
