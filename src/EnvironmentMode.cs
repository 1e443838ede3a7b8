/*
 * In hard mode, recolours this sprite, or swaps in the hard sprite for a background; easy is
 * assumed when no mode is saved.
 */
using UnityEngine;

public class EnvironmentMode : MonoBehaviour {

	public Color hardColor;

	public Sprite hardBackground;

	public bool background;

	void Start () {
		if (PlayerPrefs.GetString ("mode", "easy") == "hard") {
			if (!background) { 
				GetComponent<SpriteRenderer>().color = hardColor;
			} else {
				GetComponent<SpriteRenderer>().sprite = hardBackground;
			}
		}

	}
}
