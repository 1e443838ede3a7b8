using UnityEngine;
using UnityEngine.UI;

public class DeveloperSettingsScript : MonoBehaviour {

	public InputField CoinInput;
	public InputField LevelInput;

	// Use this for initialization
	void Start () {
		CoinInput.onEndEdit.AddListener (SetCoins); // save new value when I set a new value to the coins inputfield
		LevelInput.onEndEdit.AddListener (SetLevel); // save new value when I set a new value to the level inputfield
	}

	public void ResetAll() {
		LevelScript.ResetGameValues ();
	}


	/// <summary>
	/// int.Parse throws on empty or non-numeric input, so such an edit leaves the saved value
	/// unchanged.
	/// </summary>
	void SetCoins(string coins) {
		PlayerPrefs.SetInt ("coins", int.Parse (coins));
	}

	void SetLevel(string level) {
		PlayerPrefs.SetInt ("level", int.Parse (level));
	}

}
