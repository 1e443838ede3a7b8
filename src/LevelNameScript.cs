/*
 * Fills a Text with the saved mode name, or with "level" plus the saved level number (1 if unset)
 * when levelMode is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelNameScript : MonoBehaviour {

	Text LevelName;

	public bool levelMode;

	void Start () {
		LevelName = GetComponent<Text> ();
		if (!levelMode) {
			LevelName.text = PlayerPrefs.GetString ("modeName", ""); // which mode is choosen
		} else {
			LevelName.text = "level" + PlayerPrefs.GetInt ("level", 1);
		}
 	}
	

}
