/*
 * Drives one pooled falling brain. SetUp places it at a random ceiling position, resets its
 * sprite, colour, scale and flags, and sends it down at bcs speed. Start then applies whichever
 * power-ups bcs.gm already shows as active, and trigger hits can apply them later. A click or
 * explosion crushes it: this adds score, stops it, and returns it to the pool through bcs.sop half
 * a second later. Touching the game-over zone ends the game, or just recycles the brain if it is a
 * menu brain.
 */
using UnityEngine;

public class BrainScriptOne : MonoBehaviour {

	public BrainCreatorScript bcs;
	public SpriteRenderer sr;
	public Rigidbody2D rb;
	public Sprite crushedSprite;
	public Sprite normalSprite;
	bool bombed;
	bool slowed;
	bool bigged;
	/// <summary>
	/// Fetched lazily in SetUp, so SetUp must run before any click or trigger reads it.
	/// </summary>
	BoxCollider2D bc;
	public Vector3 startScale;

	public bool menuBrain;

	// Use this for initialization
	void Start () {
		ApplyEffects ();
	}

	void ApplyEffects() {
		if (bcs.gm.bomb.activeSelf) {
			CrushMe (); // crush
			bombed = true;
		}
		if (bcs.gm.slowmotion.activeSelf) {
			rb.velocity = rb.velocity * bcs.stdMultiplier; // slow down
			sr.color = Color.cyan;
			slowed = true;
		}
		if (bcs.gm.bigbrains.activeSelf) {
			transform.localScale = transform.localScale * 2; // make brains bigger
			bigged = true;
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "explosion") {
			if (!bombed) {
				CrushMe ();
			}
		}
		if (other.gameObject.tag == "slowmotion") {
			if (!slowed) {
				rb.velocity = rb.velocity * bcs.stdMultiplier; // slow down
				sr.color = Color.cyan;
			}
		}
		if (other.gameObject.tag == "bigbrains") {
			if (!bigged) {
				transform.localScale = transform.localScale * 2; // make brains bigger
			}
		}
		if (other.gameObject.tag == "gameover") {
			if (!menuBrain) {
				GameOver ();
			} else {
				rb.velocity = Vector2.zero;
				bc.enabled = false;
				DestroyMe ();
			}
		}
	}

	void GameOver() {
		if (bcs.gm.bomb.activeSelf) {
			CrushMe (); // crush
		} else if (!bcs.gameOver) {
			staticSoundScript.PlayGameOverSound ();
			bcs.gm.GameOver ();
			DestroyMe ();
		}
	}

	void OnMouseDown() {
		if (!menuBrain) {
			BrainClicked ();
		}
	}

	public void BrainClicked() {
		// CrushMe disables bc, so further clicks during the half-second before recycling add no
		// extra score.
		if (bc.enabled) {
			CrushMe ();
		} 
	}

	void CrushMe() {
		
		if (!bcs.gameOver) {
			staticSoundScript.PlayCrushSound ();
			sr.sprite = crushedSprite;
			bcs.gm.AddScore();
			rb.velocity = Vector2.zero;
			bc.enabled = false;
			// The delay keeps the crushed sprite visible before the pool reclaims the object.
			Invoke ("DestroyMe", 0.5f);
		}

	}

	void DestroyMe() {
		bcs.sop.ReturnObject (gameObject);
	}
		

	public void SetUp() {
		transform.position = bcs.randomXPos (); // spawn at random pos at the ceiling
		if (bc == null){
			bc = GetComponent<BoxCollider2D> ();
		}
		bc.enabled = true;
		bombed = slowed = bigged = false; // a new life gets power-ups anew

		sr.sprite = normalSprite;
		sr.color = Color.white; // back to normal color
		sr.transform.localScale = startScale;
		rb.velocity = Vector2.down * bcs.getSpeed (); // apply the gravity
	}
		
}
