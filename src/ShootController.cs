/*
 * Forwards Shoot to the ShootScript on the same object; ShootEffect tints the camera background
 * for duration seconds, and DisableShootEffect puts back the saved color.
 */
using UnityEngine;

public class ShootController : MonoBehaviour {

	private ShootScript ss;

	// Use this for initialization
	void Start () {
		ss = GetComponent<ShootScript>();
	}

	public void Shoot () {
		ss.Shoot();
	}

	private void ShootEffect (Color c, float duration) {
		oldColor = Camera.main.backgroundColor;
		Camera.main.backgroundColor = c;
		Invoke("DisableShootEffect", duration);
	}

	Color oldColor;

	private void DisableShootEffect () {
		Camera.main.backgroundColor = oldColor;
	}
}
