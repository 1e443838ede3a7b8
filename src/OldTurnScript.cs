/*
 * Swings the rotation back and forth between startRotation and endRotation, timed by a Stopwatch
 * of real elapsed time. The watch is stopped while PauseButtonScript.pause is set and restarted
 * once it clears, so the swing resumes where it was.
 */
using System.Diagnostics;
using UnityEngine;

public class OldTurnScript : MonoBehaviour {

	public Vector3 startRotation;
	public Vector3 endRotation;
	private float progress;
	private float speed = 1;
	private bool pause;
	private bool add = true;
	private Stopwatch timer = new Stopwatch();

	// Use this for initialization
	void Start () {
		speed = LevelScript.cannonTurnSpeed;
		timer.Start();
	}
	
	// Update is called once per frame
	void Update () {
		if (!PauseButtonScript.pause) {
			if (pause) {
				timer.Start();
				pause = false;
			}
			if (progress < 1 && add) {
				// Closes the gap between progress and elapsed seconds times speed, scaled by
				// timeScale; e.g. at 0.5 s, speed 1, progress 0.2 and timeScale 1 it becomes 0.5.
				progress += (((float)timer.ElapsedMilliseconds / 1000) * speed - progress) * Time.timeScale;
			} else {
				if (add) {
					add = false;
					TimerReset();
				}
				if (progress > 0) {
					progress -= (((float)timer.ElapsedMilliseconds / 1000) * speed) * Time.timeScale;
				} else {
					add = true;
					TimerReset();
				}
			}
			transform.eulerAngles = Vector3.Lerp(startRotation, endRotation, progress);
		} else {
			timer.Stop();
			pause = true;
		}
	}

	private void TimerReset () {
		timer.Reset();
		timer.Start();
	}

}
