/*
 * Removes its object as soon as it enters a trigger collider tagged destroyer.
 */
using UnityEngine;

public class ObjectScript : MonoBehaviour {

	private Rigidbody2D rb;
	
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D>();
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "destroyer") {
			Destroy(this.gameObject);
		}
	}
}
