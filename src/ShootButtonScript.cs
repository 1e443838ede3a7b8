using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public class ShootButtonScript : MonoBehaviour {

	public ShootScript shootScript;
	public Slider slider;
	bool shootTime = true;
	float shootWaitTime = .75F;
	Stopwatch timer = new Stopwatch();
	private bool paused;

	// Use this for initialization
	void Start () {
		shootWaitTime = LevelScript.shootWaitTime;
	}

	/// <summary>
	/// Fires only when the cooldown is over. The slider drops to 0 and refills as the stopwatch
	/// runs.
	/// </summary>
	public void ButtonPressed () {
		if (shootTime && shootScript != null) {
			shootScript.Shoot();
			shootTime = false;
			timer.Start();
			slider.value = 0;
		}
	}

	void SetShootTimeToTrue () {
		shootTime = true;
		slider.value = 1;
		timer.Reset();
	}

	// Update is called once per frame
	void Update () {
		if (!PauseButtonScript.pause) {
			if (paused) {
				paused = false;
				if (!shootTime) {
					timer.Start(); // only a running reload goes on; a ready shot starts it on firing
				}
			}
			if (slider.value < 1) {
				// Fills linearly. With shootWaitTime 0.75, 375 ms gives 0.5. Reaching 1 makes the
				// next shot ready.
				slider.value = ((float)timer.ElapsedMilliseconds / (1000 * shootWaitTime));
			} else {
				if (!shootTime) {
					SetShootTimeToTrue();
				}
			}
		} else {
			if (!paused) {
				// The Stopwatch runs in real time, so it is stopped during a pause to keep the
				// cooldown from advancing.
				timer.Stop();
				paused = true;
			}
		}
	}
}
