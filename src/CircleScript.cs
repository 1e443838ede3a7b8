/*
 * Places a sprite at a random x between bounds from Extensions.ToScreenSizeX, keeping its y. When
 * it is no longer visible to any camera, it respawns at a new random x with y from
 * Extensions.ToScreenSizeY. Start records position and scale for SetMeToStartPos to restore.
 */
using UnityEngine;

public class CircleScript : MonoBehaviour {
    SpriteRenderer sr;
    float x1, x2, x, y, z;
    Vector3 startPos, startScale;
	// Use this for initialization
	void Start () {
        sr = GetComponent<SpriteRenderer>();
        // Randomised before startPos is recorded, so SetMeToStartPos returns to this random spot.
        transform.position = randomXPos();

        startPos = transform.position;
        startScale = transform.localScale;
    }
    private void OnBecameInvisible()
    {
        transform.position = respawnPos();
    }
    Vector3 respawnPos()
    {
        x = randomXPos().x;
        y = Extensions.ToScreenSizeY(1f, sr, 0.5f);
        z = 0;
        return new Vector3(x, y, z);
    }
    Vector3 randomXPos()
    {
        x1 = Extensions.ToScreenSizeX(0.1f, sr, 0.5f);
        x2 = Extensions.ToScreenSizeX(0.9f, sr, -0.5f);        
        y = transform.position.y;
        x = Random.Range(x1, x2);
        z = 0;

        return new Vector3(x, y, z);
    }
    public void SetMeToStartPos()
    {        
        transform.localScale = startScale;
        transform.position = startPos;
    }
    public void SetMyXrandom()
    {        
        transform.position = randomXPos();          
    }
}
