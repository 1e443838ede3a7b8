/*
 * Moves a sprite back and forth between two screen-relative points, each shifted by a multiple of
 * the sprite's own size, and times each leg with a Stopwatch so that real time sets the pace
 * rather than Time.timeScale. progress climbs from 0 to 1, the timer restarts, and progress then
 * falls back to 0 before the next restart. When pauseable is set and the global pause flag is on,
 * the timer stops and resumes on the next unpaused frame.
 */
using System.Diagnostics;
using UnityEngine;

public class VibrateScript : MonoBehaviour
{
    public Vector2 startPos0To1;
    public Vector2 endPos0To1;
    public float startAddMyWidthAmount;
    public float startAddMyHeightAmount;
    public float endAddMyWidthAmount;
    public float endAddMyHeightAmount;
    public float speed = 1;
    bool add = true;
    SpriteRenderer spriteR;
    Vector3 startPos;
    Vector3 endPos;
    float progress = 0;

    Stopwatch timer = new Stopwatch();
    public bool pauseable = false;
    bool pause = false;

    void Start()
    {
        spriteR = GetComponent<SpriteRenderer>();
        SetUpValues();
        timer.Start();
    }

    void SetUpValues()
    {
        // Each offset is the sprite size times its amount: a sprite 2 units wide with amount 0.5
        // shifts the point 1 unit right, so from the left edge the sprite sits just inside the
        // screen.
        float myHalfWidth = (GetComponent<SpriteRenderer>().bounds.size.x * startAddMyWidthAmount);
        float myHalfHeight = (GetComponent<SpriteRenderer>().bounds.size.y * startAddMyHeightAmount);
        float myNextHalfWidth = (GetComponent<SpriteRenderer>().bounds.size.x * endAddMyWidthAmount);
        float myNextHalfHeight = (GetComponent<SpriteRenderer>().bounds.size.y * endAddMyHeightAmount);
        startPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * startPos0To1.x, Screen.height * startPos0To1.y, 0));
        startPos = new Vector3(startPos.x + myHalfWidth, startPos.y + myHalfHeight, 0);
        endPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * endPos0To1.x, Screen.height * endPos0To1.y, 0));
        endPos = new Vector3(endPos.x + myNextHalfWidth, endPos.y + myNextHalfHeight, 0);
        // This replaces the Inspector speed with the level's cannon turn speed.
        speed = LevelScript.cannonTurnSpeed;
    }
    // Update is called once per frame
    void Update()
    {
        if (!PauseButtonScript.pause || !pauseable)
        {
            if (pause)
            {
                timer.Start();
                pause = false;
            }
            if (progress < 1 && add)
            {
                progress = (timer.ElapsedMilliseconds / 1000f) * speed;
            }
            else
            {
                if (add)
                {
                    add = false;
                    TimerReset();
                }
                if (progress > 0)
                {
                    // On the frame where a leg ends, progress can pass 1 or drop below 0;
                    // Vector3.Lerp clamps it, so the position stays on the segment.
                    progress = 1 - (timer.ElapsedMilliseconds / 1000f) * speed;
                }
                else
                {
                    add = true;
                    TimerReset();
                }
            }

            transform.position = Vector3.Lerp(startPos, endPos, progress);
        }
        else
        {
            timer.Stop();
            pause = true;
        }
    }

    private void TimerReset()
    {
        timer.Reset();
        timer.Start();
    }
}
