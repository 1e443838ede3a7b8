using UnityEngine;

/// <summary>
/// Texture offset comes from total elapsed time rather than a per-frame step.
/// </summary>
public class Scroll : MonoBehaviour
{
    public float Xspeed = 0.5f;
    public float Yspeed;
    Renderer r;
	// Use this for initialization
	void Start ()
    {
        r = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The offset is absolute, not accumulated: at Time.time 4 with Xspeed 0.5 it is (2, 0). It
        // stops while timeScale is 0.
        Vector2 offset = new Vector2(Time.time * Xspeed, Time.time * Yspeed);
        r.material.mainTextureOffset = offset;
    }
}
