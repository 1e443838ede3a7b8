using UnityEngine;
using UnityEngine.UI;

public class ComboScript : MonoBehaviour {

	float speed = 10;
	float refillSpeed = 50;

	Vector3 startScale;
	Vector3 endScale;
	Vector3 extraScale;

	float value = 1;
	float extraValue = 1; // to load up the next level

	float maxTimeBetweenHits = 0.25f;

	Text comboText;
	RawImage ri;

	public int combo;

	Color color;

	float procjectileGrowthMultiplier = 1.25f;

	public ComboBar cb;

	int minCombo = 2;

	bool psIsAttacking;

	// Use this for initialization
	void Start () {
		ri = GetComponent<RawImage> ();
		comboText = GetComponentInChildren<Text> ();
		startScale = new Vector3 (1, 1, 1);
		endScale = new Vector3 (1, 1, 1);
		extraScale = new Vector3 (1.25f, 1.25f, 1);
		combo = 0;
	}

	/// <summary>
	/// Each hit restarts a 0.25 second window; another hit inside it raises the combo, otherwise
	/// EndCombo resets it to 0. The counter is only shown from the second hit on.
	/// </summary>
	public void Combo(ProjectileScript bullet) {
		CancelInvoke (); // 'EndCombo'
		combo++;
		FillComboBar (true);
		if (combo >= minCombo) {
			StartComboAnim ();
		}
		ScoreScript.AddPoint (combo); // add +1 (default) + combo
		Invoke ("EndCombo", maxTimeBetweenHits); // one bullet hit here
	}

	void IncreaseBulletSize(ProjectileScript bullet) {
		if (bullet.transform.localScale.x < bullet.maxSize().x) {
			bullet.transform.localScale *= procjectileGrowthMultiplier; // +25% bigger bullet every combo
		}
	}

	void FillComboBar(bool isCombo) {
		if (isCombo) {
			if (!LevelScript.gameThree) {
				// lets calculate the size of the combo first how much extra point he get
				cb.FillBar (20 + combo * 10); // example: 3rd combo is 20 + 3 * 10 = 50%
			} else { // game three, smaller steps, because we don't want the CannonNow to be powerful than it should
				// In game three the first hit adds 1 and later hits add combo times 5; for
				// example, the 4th hit adds 20.
				if (combo > 1) {
					cb.FillBar (combo * 5);
				} else {
					cb.FillBar (1);
				}

			}
		} 
	}

	/// <summary>
	/// Setting both values to 0 restarts the Update animation: the text grows to 1.25 scale, then
	/// returns to 1.
	/// </summary>
	void StartComboAnim() {
		comboText.text = combo.ToString() + "X"; // for example: 2 * combo_x, 4 * combo_x
		// animate forwards
		value = 0; // stop ending (the endScale)
		extraValue = 0;
		SetColorAlpha (0.5f, 1);

	}

	// set alpha for raw image and combo text
	void SetColorAlpha(float riAlpha, float ctAlpha) {
		color = ri.color;
		color.a = riAlpha;
		ri.color = color;

		color = comboText.color;
		color.a = ctAlpha;
		comboText.color = color;
	}

	// Update is called once per frame
	void Update () {
		// The grow phase runs at speed 10, about 0.1 s; the shrink phase runs twice as fast, about
		// 0.05 s.
		if (extraValue < 1) {
			comboText.transform.localScale = Vector3.Lerp (startScale, extraScale, extraValue); // animating the combo_x, but not the cannon
			extraValue += Time.deltaTime * speed;
		} else if (value < 1) {
			comboText.transform.localScale = Vector3.Lerp (extraScale, endScale, value); // animating the combo_x, but not the cannon
			value += Time.deltaTime * 2 * speed;
		}
	}

	/// <summary>
	/// Called through Invoke; the image and text are hidden by alpha rather than disabled.
	/// </summary>
	void EndCombo() {
		// set the combox_x animation
		SetColorAlpha (0, 0);
		combo = 0; // reset combos
	}

	public void Attack(bool isAttacking) {
		psIsAttacking = isAttacking;
	}
}
