/*
 * Stretches a sprite to fill the main camera's view and, when MovingBackground is set, loops it
 * from the top-center to the bottom-center of the screen on a Stopwatch clock. GetComponents must
 * run before SetScale, because SetScale reads the renderer's bounds, and SetScale runs before
 * SetPosition. A static background is centered once, and its component is removed on the first
 * Update.
 */
using System.Diagnostics;
using UnityEngine;

public class EndlessBackground : MonoBehaviour
{
    public bool MovingBackground = true;
    public float speed = 1;
    private Vector3 startPos;
    private Vector3 endPos;
    private float progress = 0;
    private Stopwatch timer = new Stopwatch();
    private SpriteRenderer spriteR;


    void Start()
    {
        GetComponents();

        SetScale();
        SetPosition();

        timer.Start();
    }

    private void GetComponents()
    {
        spriteR = GetComponent<SpriteRenderer>();
    }

    private void SetPosition()
    {
        if (MovingBackground)
        {
            startPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height, 0));
            endPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, 0, 0));
        }
        else
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            pos.z = 0;
            transform.position = pos;
        }

        startPos = new Vector3(startPos.x, startPos.y, 0);
        endPos = new Vector3(endPos.x, endPos.y, 0);
    }

    private void SetScale()
    {
        Vector3 wh = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 1));

        // The right edge's world x is divided by half the sprite's width: with the edge at x=5 and
        // a sprite 2 units wide at scale 1, this gives 5, so the sprite becomes 10 units wide.
        float width = (wh.x * transform.localScale.x) / (spriteR.bounds.size.x * 0.5f);
        float height = (wh.y * transform.localScale.y) / (spriteR.bounds.size.y * 0.5f);

        Vector3 scale;

        if (MovingBackground)
            scale = new Vector3(width, height * 2, 1);
        else
            scale = new Vector3(width, height, 1);

        transform.localScale = scale;
    }

    void Update()
    {
        if (MovingBackground)
        {
            if (progress < 1)
            {
                transform.position = Vector3.Lerp(startPos, endPos, progress);
                // progress is elapsed seconds times speed, so with speed 0.5 one sweep takes 2 s
                // before progress resets to 0 and the sprite jumps back to the top.
                progress = (timer.ElapsedMilliseconds / 1000f) * speed;

            }
            else
            {
                progress = 0;
                timer.Reset();
                timer.Start();
            }
        }
        else
        {
            Destroy(this);
        }
    }
}
