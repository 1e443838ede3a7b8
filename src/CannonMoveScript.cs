using System.Diagnostics;
using UnityEngine;

public class CannonMoveScript : MonoBehaviour {

	public Vector2 startPos0To1;
	public Vector2 endPos0To1;

	public float startAddMyWidthAmount;
	public float startAddMyHeightAmount;

	public float endAddMyWidthAmount;
	public float endAddMyHeightAmount;

	SpriteRenderer spriteR;

	Vector3 startPos;
	Vector3 endPos;

	public float speed = 1f;


	float progress;

	Stopwatch timer = new Stopwatch();
	/// <summary>
	/// Set and cleared by the move buttons; if both are true, the two steps cancel each other out.
	/// </summary>
	public bool moveUp;
	public bool moveDown;
	// Use this for initialization
	void Start () {
		spriteR = GetComponent<SpriteRenderer> ();
		SetUpValues ();
	}

	/// <summary>
	/// The ends are given as fractions of the screen, converted to world space, then shifted by
	/// multiples of the sprite's own size; for example, 0.5 shifts by half its width.
	/// </summary>
	void SetUpValues() {
		// prepare the start pos
		float myStartWidthPos = GetComponent<SpriteRenderer> ().bounds.size.x * startAddMyWidthAmount;
		float myStartHeightPos = GetComponent<SpriteRenderer> ().bounds.size.y * startAddMyHeightAmount;

		// prepare the end pos
		float myEndWidthPos = GetComponent<SpriteRenderer> ().bounds.size.x * endAddMyWidthAmount;
		float myEndHeightPos = GetComponent<SpriteRenderer> ().bounds.size.y * endAddMyHeightAmount;

		// lets prepare the variables for setting the correct start and end pos of the cannon
		startPos = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width * startPos0To1.x, Screen.height * startPos0To1.y, 0));
		// prepare the real start pos for Vector3 changing
		startPos = new Vector3 (startPos.x + myStartWidthPos, startPos.y + myStartHeightPos, 0); // using values 0.5f based

		endPos = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width * endPos0To1.x, Screen.height * endPos0To1.y, 0));
		endPos = new Vector3 (endPos.x + myEndWidthPos, endPos.y + myEndHeightPos, 0); // using values 0.5f based
	}

	// Update is called once per frame
	void Update () {
		if (moveUp && progress < 1) {
			// Dividing by timeScale keeps the cannon speed constant while slow motion changes
			// time; at timeScale 0.5 the step doubles. A timeScale of 0 would divide by zero.
			progress += Time.deltaTime * speed * (1/Time.timeScale);
		}
		if (moveDown && progress > 0) {
			progress -= Time.deltaTime * speed * (1/Time.timeScale);
		}
		// progress can overshoot 0 or 1 by one frame step, but Lerp clamps it, so the cannon stays
		// between the two ends.
		transform.position = Vector3.Lerp (startPos, endPos, progress); // raise a x (%) value
	}

}
