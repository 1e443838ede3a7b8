/*
 * Swings the rotation between startRotation and endRotation, with progress read straight from a
 * Stopwatch that pauses with PauseButtonScript.pause. Going out, progress is elapsed seconds times
 * speed; coming back, it is 1 minus that, and the watch is reset at each turn.
 */
using System.Diagnostics;
using UnityEngine;

public class TurnScriptOld : MonoBehaviour {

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
				// E.g. speed 0.5 takes 2 s each way; Vector3.Lerp clamps, so a small overshoot
				// past 1 or below 0 stays at the end rotation.
				progress = ((float)timer.ElapsedMilliseconds / 1000) * speed;
			} else {
				if (add) {
					add = false;
					TimerReset();
				}
				if (progress > 0) {
					progress = 1 - ((float)timer.ElapsedMilliseconds / 1000) * speed;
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
