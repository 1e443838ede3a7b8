/*
 * When a trigger enters whose object is tagged "brain", sets hitBrain and calls that object's
 * BrainScriptOne.BrainClicked.
 */
using UnityEngine;

public class xScript : MonoBehaviour {

    public bool hitBrain;
    public CircleCollider2D cc2d;

    void OnTriggerEnter2D (Collider2D collision)
    {
        if (collision.gameObject.tag == "brain")
        {
            hitBrain = true;
            collision.gameObject.GetComponent<BrainScriptOne>().BrainClicked();
            Debug.Log("hitBrain");
            
        }
    }

}
