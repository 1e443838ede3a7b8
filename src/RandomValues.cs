/*
 * Gives the object a random y between minY and maxY at Start, keeping x and z.
 */
using UnityEngine;

public class RandomValues : MonoBehaviour {

	public float minY;
	public float maxY;
	
	// Use this for initialization
	void Start () {
		Vector3 p = transform.position;
		p.y = Random.Range(minY, maxY);
		transform.position = p;
	}
}
