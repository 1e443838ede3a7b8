/*
 * At Start, sizes the attached BoxCollider2D from screen pixels. A destroyer spans twice the
 * screen width and is 1 tall; otherwise the collider is a full-height strip 1/48 of the screen
 * wide.
 */
using UnityEngine;

public class ColliderSize : MonoBehaviour {

    BoxCollider2D bc;

    public bool destroyer;


    // Use this for initialization
    void Start () {

        bc = GetComponent<BoxCollider2D>();


        if (destroyer)
        {
            bc.size = new Vector2((Screen.width * 2), 1);
        }
        else
        {
            bc.size = new Vector2((Screen.width / 48), Screen.height);
        }
    }
}
