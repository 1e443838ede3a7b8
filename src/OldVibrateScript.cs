/*
 * Moves the object side to side around its start position, ping-ponging progress between 0 and 1
 * at speed per second and interpolating between two points set Screen.width / divideBy to each
 * side.
 */
using UnityEngine;

public class OldVibrateScript : MonoBehaviour {

	private bool add = true;
	private float value;
	private float progress;
	public float divideBy = 20;
	public float speed = .5F;
	Vector3 startPos;
	Vector3 endPos;

	// Use this for initialization
	void Start () {
		value = Screen.width / divideBy;
		startPos = endPos = transform.position;
		startPos.x -= value;
		endPos.x += value;
	}
	
	// Update is called once per frame
	void Update () {
		if (add) {
			if (progress < 1) {
				progress += Time.deltaTime * speed;
			} else {
				add = false;
			}
		} else {
			if (progress > 0) {
				progress -= Time.deltaTime * speed;
			} else {
				add = true;
			}
		}
		transform.position = Vector3.Lerp(startPos, endPos, progress);
	}
}
