/*
 * Stretches the object once at start to cover the main orthographic camera's visible area.
 */
using UnityEngine;

public class QuadFitScreen : MonoBehaviour {
    // Use this for initialization
    void Start () {
        ScaleMe();
    }

    void ScaleMe()
    {
        double worldScreenHeight = Camera.main.orthographicSize * 2d;
        // Example: orthographic size 5 on a 1920x1080 screen gives height 10 and width about
        // 17.78.
        double worldScreenWidth = worldScreenHeight * Screen.width / Screen.height;
        transform.localScale = new Vector3((float)worldScreenWidth, (float)worldScreenHeight, 1);
    }
}
