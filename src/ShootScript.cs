/*
 * Fires projectiles. Start reads the force from LevelScript and turns on bought upgrades from
 * PlayerPrefs. Each Shoot removes the last projectile unless it was a combo one, then fires either
 * a combo bullet, when cb is at its maximum in gameThree, or a normal or bigger one, and links the
 * new ProjectileScript to cb and cs. Without multipleShots the shooter and its button are
 * destroyed after one shot.
 */
using UnityEngine;

public class ShootScript : MonoBehaviour {

	public GameObject HelpLine;
	public GameObject shootButton;
	public Rigidbody2D normalObject;
	public Rigidbody2D biggerObject;
	Rigidbody2D clone;
	float force = 200;
	bool normalShot = true;
	bool bouncy;
	public Transform bulletPos;
	public ComboScript cs;
	public ComboBar cb;
	private ProjectileScript ps;
	public bool multipleShots;

	// Use this for initialization
	void Start () {
		force = LevelScript.shootForce;
		SetUpSkills();
	}

	void SetUpSkills () {
		if (PlayerPrefs.GetString("turnCannon", "notBuyed") == "buyed") {
			GetComponent<TurnScript>().enabled = true;
		}
		if (PlayerPrefs.GetString("biggerProjectile", "notBuyed") == "buyed") {
			normalShot = false;
		}
		if (PlayerPrefs.GetString("bouncyProjectile", "notBuyed") == "buyed") {
			bouncy = true;
		}
		if (PlayerPrefs.GetString("helpLine", "notBuyed") == "buyed") {
			HelpLine.SetActive(true);
		}
	}

	public void Shoot () {
		if (ps != null) {
			if (!ps.isComboProjectile) {
				ps.DestroyMe();
			}
		}
		if (cb.value() >= cb.maxValue() && LevelScript.gameThree) {
			ShootTheComboBullet();
		} else {
			ShootThe(normalShot ? normalObject : biggerObject);
		}
		staticSoundScript.PlayShootSound();
		if (!multipleShots) {
			Destroy(shootButton);
			Destroy(this.gameObject);
		}
	}

	void ShootThe (Rigidbody2D bullet) {
		clone = Instantiate(bullet, bulletPos.position, bulletPos.rotation);
		SetUpAttributes();
		clone.AddForce(bulletPos.rotation * Vector2.up * force);
		ps.isComboProjectile = false;
	}

	void ShootTheComboBullet () {
		clone = Instantiate(biggerObject, bulletPos.position, bulletPos.rotation);
		SetUpAttributes();
		// SetUpAttributes has already doubled the bounces when bouncy, so e.g. 3 becomes 6 and
		// then 18.
		ps.bounceTimes *= 3;
		clone.AddForce(bulletPos.rotation * Vector2.up * force*2);
		ps.isComboProjectile = true;
		cb.ComboBulletShot();
	}

	void SetUpAttributes () {
		// ps is kept between shots so the next Shoot can remove this projectile.
		ps = clone.gameObject.GetComponent<ProjectileScript>();
		cb.ps = ps;
		ps.cs = cs;
		if (bouncy) {
			ps.bounceTimes *= 2;
		}
	}

}
