/*
 * Handles the pause menu buttons. Pause sets the shared static pause flag, freezes timeScale,
 * shows the pause screen, shows an ad and pauses the music. Resume, Menu and Restart each go
 * through UnPause first, so a loaded or reloaded scene does not start frozen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseButtonScript : MonoBehaviour {

	public RawImage pauseScreen;
	public static bool pause;

	public void Pause () {
		staticSoundScript.PlayButtonSound();
		pause = true;
		Time.timeScale = 0;
		pauseScreen.gameObject.SetActive(true);
		staticTapjoyAdsHelper.ShowPauseAd();
		staticSoundScript.music.Pause();
	}

	public void Resume () {
		staticSoundScript.PlayButtonSound();
		UnPause();
		pauseScreen.gameObject.SetActive(false);
	}

	public void UnPause () {
		pause = false;
		Time.timeScale = 1;
		staticSoundScript.music.UnPause();
	}

	public void Menu () {
		staticSoundScript.PlayButtonSound();
		UnPause();
		SceneManager.LoadScene("Menu");
	}

	public void Restart () {
		staticSoundScript.PlayButtonSound();
		UnPause();
		staticSoundScript.music.Stop();
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

}
