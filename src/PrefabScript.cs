/*
 * Drives a pooled falling object, pushed down by LevelScript.brainForce. On touching a trigger
 * tagged collector, it is repositioned and returned to its pool.
 */
using UnityEngine;

public class PrefabScript : MonoBehaviour 
{
	private SimpleObjectPool sop;
	private Vector3 startPos;
	private SpriteRenderer sr;
	private Rigidbody2D rb;
	private float randomX;
	private bool wasCollected;

	// Use this for initialization
	private void Start () 
	{
		sop = GetComponent<PooledObject>().pool;
		sr = GetComponent<SpriteRenderer>();
		rb = GetComponent<Rigidbody2D>();
		rb.AddForce(transform.rotation * Vector2.down * LevelScript.brainForce);
		ResetPos();
	}

	private void OnEnable()
	{
		// Skipped on the first enable, because Start gives the first push. Later re-enables from
		// the pool push it down again.
		if(wasCollected)
		{
			if(rb.IsSleeping())
				rb.WakeUp();
			
			rb.AddForce(transform.rotation * Vector2.down * LevelScript.brainForce);
		}
	}

	private void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.gameObject.tag == "collector")
		{
			CollectMe();
		}
	}

	public void CollectMe()
	{
		wasCollected = true;
		rb.AddForce (transform.rotation * Vector2.up * LevelScript.brainForce);
		ResetPos();
		sop.ReturnObject(gameObject);
	}

	private void ResetPos()
	{
		randomX = Random.Range(0.15f, 0.85f);
		// For example, 0.7 gives a third argument of -0.5, and 0.3 gives 0.5.
		if(randomX > 0.5f)
			sr.SetPosition(randomX, 1, -0.5f, 0.5f);
		else
			sr.SetPosition(randomX, 1, 0.5f, 0.5f);
	}
}
