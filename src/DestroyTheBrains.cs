/*
 * Calls Hit then AddPoint on the BrainScript of each object tagged brain that enters this trigger.
 */
using UnityEngine;

public class DestroyTheBrains : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "brain")
		{
			BrainScript bs = other.gameObject.GetComponent<BrainScript>();
			bs.Hit();
			bs.AddPoint();
		}
	}

}
