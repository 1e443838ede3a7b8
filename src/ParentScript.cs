using UnityEngine;

public class ParentScript : MonoBehaviour {

	public Transform parentObject;

	// Use this for initialization
	void Start () {
		// Assigning parent this way keeps the world position, and the object then moves with
		// parentObject.
		transform.parent = parentObject;	
	}

}
