/*
 * Drives one fired projectile: it bounces off walls a limited number of times, optionally
 * restarting a particle effect and changing color, and hits brains it overlaps. While the pointer
 * is held and cs.cb has a positive value, it attacks at double speed in red, and Update drains
 * that value until OnPointerUp restores speed and color. A bspeedup trigger gives a timed 1.5x
 * boost that SlowDown undoes.
 */
using UnityEngine;

public class ProjectileScript : MonoBehaviour {

	public ComboScript cs;
	public int bounceTimes = 3;
	public float procjectileGrowthMultiplier = 1.25F;
	public  bool isComboProjectile;
	public bool changeColor;
	public bool changeSize;
	public bool wallEffect;
	public bool endlessBounce;
	public float LoseEnergySpeedHard = 100;
	public float LoseEnergySpeedEasy = 80;
	int colorSize = 4;
	ParticleSystem ps;
	CircleCollider2D cc;
	Vector3 startSize;
	/// <summary>
	/// The growth cap is four times the scale read at Start; callers compare only x.
	/// </summary>
	public Vector3 maxSize () {
		return 4 * startSize;
	}
	float LoseEnergySpeed;
	SpriteRenderer sr;
	Color[] allColors;
	Color newColor;
	Color lastColor;
	private Rigidbody2D rb;
	bool speedUp;
	bool attacking;
	TrailRenderer tr;
	Collider2D currentBrain;

	// Use this for initialization
	void Start () {
		// The hard drain rate is the default; only a saved mode of exactly easy switches to the
		// slower rate.
		LoseEnergySpeed = LoseEnergySpeedHard;
		if (PlayerPrefs.GetString("mode", "").Equals("easy")) {
			LoseEnergySpeed = LoseEnergySpeedEasy;
		}
		rb = GetComponent<Rigidbody2D>();
		sr = GetComponent<SpriteRenderer>();
		cc = GetComponent<CircleCollider2D>();
		if (wallEffect) {
			ps = GetComponentInChildren<ParticleSystem>();
		}
		if (changeColor) {
			SetUpColors();
		}
		startSize = transform.localScale;
	}

	void SetUpColors () {
		System.Array.Resize(ref allColors, colorSize);
		allColors[0] = Color.magenta;
		allColors[1] = Color.green;
		allColors[2] = Color.red;
		allColors[3] = Color.cyan;
	}

	void OnCollisionEnter2D (Collision2D collision) {
		if (collision.gameObject.tag == "wall") {
			// With endlessBounce the count can go below zero without ending the bounces.
			if (bounceTimes > 0 || endlessBounce) {
				bounceTimes--;
				if (wallEffect) {
					ps.Stop();
					ps.time = 0;
					ps.Play();
				}
				if (!isComboProjectile) {
					if (changeColor) {
						ChangeColor();
					}
				}
			} else {
				DestroyMe();
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "brain") {
			currentBrain = other;
			// Outside gameThree a brain is hit only while attacking; otherwise currentBrain is
			// kept so OnPointerDown can hit the brain already overlapped.
			if (attacking || LevelScript.gameThree) {
				AttackBrain(currentBrain);
			}
		}
		if (other.gameObject.tag == "bspeedup") {
			SpeedUp();
		}
	}

	void AttackBrain (Collider2D other) {
		// Clearing currentBrain after the hit makes one overlap count once, even if
		// OnTriggerEnter2D and OnPointerDown both reach this.
		if (currentBrain != null) {
			other.gameObject.GetComponent<BrainScript>().Hit();
			cs.Combo(this);
			if (changeSize) {
				IncreaseBulletSize();
			}
			currentBrain = null;
		}
	}

	void SpeedUp () {
		if (!speedUp) {
			if (tr == null) {
				tr = GetComponent<TrailRenderer>();
			}
			speedUp = true;
			// 1.5 here and 2/3 in SlowDown multiply to 1, so a speed of 4 goes to 6 and back to 4
			// if nothing else changes it meanwhile.
			rb.velocity *= 1.5F;
			lastColor = sr.color;
			sr.color = Color.red;
			Invoke("SlowDown", 1.5F);
		}
	}

	void SlowDown () {
		sr.color = lastColor;
		rb.velocity *= 2F/3F;
		speedUp = false;
	}

	void OnTriggerExit2D(Collider2D other) {
		// A projectile that starts as a trigger turns solid after leaving its first wall, so later
		// wall contacts bounce through OnCollisionEnter2D.
		if (other.gameObject.tag == "wall" && cc.isTrigger) {
			cc.isTrigger = false;
		}
		if (other.gameObject.tag == "brain") {
			currentBrain = null;
		}
	}

	public void DestroyInvoked (float invokeTime) {
		Invoke("DestroyMe", invokeTime);
	}

	public void DestroyMe	 () {
		Destroy(this.gameObject);
	}

	void IncreaseBulletSize () {
		// At 1.25 per hit the scale runs 1, 1.25, 1.56 up to 3.81, which is still under 4 and so
		// grows once more to 4.77.
		if (transform.localScale.x < maxSize().x) {
			transform.localScale *= procjectileGrowthMultiplier;
		}
	}

	void ChangeColor () {
		SetRandomColor();
	}

	void SetRandomColor () {
		newColor = allColors[Random.Range(0, colorSize)];
		// Redraws until the color differs from the current one, so each bounce visibly changes
		// color.
		while (newColor == sr.color) {
			newColor = allColors[Random.Range(0, colorSize)];
		}
		sr.color = newColor;
	}

	public void ComboEffect () {
		// ComboEffect and EndComboEffect cancel out when called in pairs, x2 then x1/2.
		transform.localScale *= 2;
	}

	public void EndComboEffect () {
		transform.localScale *= 1F/2F;
	}

	public void OnPointerDown() {
		if (cs.cb.value() > 0 && !attacking) {
			attacking = true;
			cs.Attack(true);
			if (!speedUp) { // a running speed-up has already saved the real color
				lastColor = sr.color;
			}
			sr.color = Color.red;
			// Velocity doubles here and halves in OnPointerUp, so a press and release leaves the
			// speed unchanged.
			rb.velocity *= 2;
			AttackBrain(currentBrain);
		}
	}

	void Update () {
		// In gameThree nothing drains and OnPointerUp does nothing, so an attack lasts as long as
		// the projectile.
		if (attacking && !LevelScript.gameThree) {
			// A negative amount; at a rate of 100 and 60 frames per second each frame takes about
			// 1.67.
			float fill = -(Time.deltaTime * LoseEnergySpeed);
			cs.cb.FillBar(fill);
			if (cs.cb.value() <= 0) {
				OnPointerUp();
			}
		}
	}

	public void OnPointerUp() {
		if (attacking && !LevelScript.gameThree) {
			cs.Attack(false);
			rb.velocity *= 1F/2F;
			sr.color = lastColor;
			attacking = false;
		}
	}

}
