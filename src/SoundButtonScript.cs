/*
 * Toggles all game audio through AudioListener.volume and saves the choice as sound in
 * PlayerPrefs, where a missing value counts as on; the button sprite follows the state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButtonScript : MonoBehaviour {

	public Button sButton;
	public Sprite buttonOn;
	public Sprite buttonOff;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("sound", 1) == 0) {
			AudioListener.volume = 0;
			sButton.image.sprite = buttonOff;
		}	
	}

	public void Sound () {
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioListener.volume = 0;
			PlayerPrefs.SetInt("sound", 0);
			sButton.image.sprite = buttonOff;
		} else {
			AudioListener.volume = 1;
			PlayerPrefs.SetInt("sound", 1);
			sButton.image.sprite = buttonOn;
			// The click sound plays only after unmuting, so it can be heard.
			staticSoundScript.PlayButtonSound();
		}
	}

}
