/*
 * Spawns falling objects in a self-repeating chain: Start copies spawn timing and force from
 * LevelScript, then each CreateObject call spawns one random prefab and schedules the next call
 * after a random delay, until CollectorScript.gameOver is set. Brain-tagged spawns are parented to
 * this object, which is how DestroyAllBrains finds them.
 */
using UnityEngine;

public class ObjectPoolScript : MonoBehaviour {

	public Rigidbody2D[] allObjects;
	public Color[] allColors;
	private int randomObject;
	private int randomColor;
	private float minSpawnTime;
	private float maxSpawnTime;
	private int force;
	private float z;
	public Transform brainStart;
	public Transform brainEnd;
	
	// Use this for initialization
	void Start () {
		SetStartVariables();
		CreateObject();
	}

	void SetStartVariables () {
		minSpawnTime = LevelScript.brainMinSpawnTime;
		maxSpawnTime = LevelScript.brainMaxSpawnTime;
		force = LevelScript.brainForce;
	}
	
	public void CreateObject () {
		if (!CollectorScript.gameOver) {
			SetValues();
			Rigidbody2D g = Instantiate(allObjects[randomObject], RandomPosition(), transform.rotation);
			if (g.gameObject.tag == "brain") {
				g.gameObject.GetComponent<SpriteRenderer>().color = allColors[randomColor];
				// Only brains become children, so other spawned types are not reached by
				// DestroyAllBrains.
				g.transform.parent = transform;
			}
			g.AddForce(transform.rotation * Vector2.down*force);
			Invoke("CreateObject", Random.Range(minSpawnTime, maxSpawnTime));
		}
	}

	Vector3 RandomPosition () {
		Vector3 pos = transform.position;
		pos.x = Random.Range(brainStart.position.x, brainEnd.position.x);
		return pos;
	}

	void SetValues () {
		randomObject = Random.Range(0, allObjects.Length);
		randomColor = Random.Range(0, allColors.Length);
		// The z rotation is set before each spawn because the push direction in CreateObject is
		// read from this rotation.
		transform.eulerAngles = new Vector3(0, 0, z);
	}

	public void DestroyAllBrains () {
		foreach (Rigidbody2D r in GetComponentsInChildren<Rigidbody2D>()) {
			Destroy(r.gameObject);
		}
	}

}
