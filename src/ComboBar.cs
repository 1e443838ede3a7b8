using UnityEngine;
using UnityEngine.UI;

public class ComboBar : MonoBehaviour {

	Slider comboSlider;

	public Image image;

	Color lastColor;

	public GameObject CannonEffect;

	public ProjectileScript ps;

	bool comboactive;

	public bool tutorial;

	public CollectorScript cs;

	public bool gameThree;

	public float value () {
		return comboSlider.value;
	}

	public float maxValue () {
		return comboSlider.maxValue;
	}

	// Use this for initialization
	void Start () {
		comboSlider = GetComponent<Slider> (); // get it
	}

	/// <summary>
	/// A negative add drains the bar. In game three a full bar starts the combo effect once, until
	/// the combo bullet is shot or the effect ends. Outside the tutorial an empty bar ends the
	/// game; in the tutorial it refills instead.
	/// </summary>
	public void FillBar(float add) {
		comboSlider.value += add; // increasement
		if (comboSlider.value >= comboSlider.maxValue && !comboactive && LevelScript.gameThree) {
			// Saved so that ComboBulletShot can restore the bar color.
			lastColor = image.color;
			image.color = Color.magenta;
			CannonEffect.SetActive (true);
			comboactive = true;
		}
		if (tutorial) {
			if (comboSlider.value <= 0) { // in tutorial there shouldn't be game over
				comboSlider.value = comboSlider.maxValue; // lets reset it in tutorial
			}
		}
		else {
			if (comboSlider.value <= 0 && !CollectorScript.gameOver) {
				cs.GameOver ();
			}
		}

	}

	public void EndComboEffect() {
		ps.EndComboEffect ();
		comboactive = false;
	}
	// just calling the methods
	public void OnPointerDown() {
		ps.OnPointerDown ();
	}
	public void OnPointerUp() {
		ps.OnPointerUp (); // so it doesn't matter from where you click on the screen
	}

	public void ComboBulletShot() {
		comboSlider.value = 0; // empty the slider
		image.color = lastColor;
		CannonEffect.SetActive (false);
		comboactive = false;
	}
}
