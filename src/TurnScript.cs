/*
 * Swings the object's Euler rotation back and forth between startRotation and endRotation, with
 * progress rising to 1 and then falling to 0, and holds it still while the game is paused.
 */
using UnityEngine;

public class TurnScript : MonoBehaviour
{
    bool add = true;
    public Vector3 startRotation;
    public Vector3 endRotation;
    float speed = 1;
    float progress = 0;

    void Start()
    {
        speed = LevelScript.cannonTurnSpeed;
    }
    // Update is called once per frame
    void Update()
    {
        if (!PauseButtonScript.pause)
        {
            if (progress < 1 && add)
            {
                // Dividing by Time.timeScale cancels that scaling, so slow motion does not change
                // the sweep rate; with speed 2, each way takes about half a second.
                progress += Time.deltaTime * speed * (1 / Time.timeScale);
            }
            else
            {
                if (add)
                {
                    add = false;
                }
                if (progress > 0)
                {
                    progress -= Time.deltaTime * speed * (1 / Time.timeScale);
                }
                else
                {
                    add = true;
                }
            }
            transform.eulerAngles = Vector3.Lerp(startRotation, endRotation, progress);
        }
    }
}
