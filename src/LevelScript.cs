using UnityEngine;

public class LevelScript : MonoBehaviour {
	
	public static int level;

	static int maxLevel = 100; // the max level

	static float nextLevelTime = 2; // next upgrade

	public static int brainsNeeded;
	public static int brainForce;
	public static int shootForce;


	public static int levelBonus;


	public static float brainMinSpawnTime;
	public static float brainMaxSpawnTime;

	public static float shootWaitTime;
	public static float cannonTurnSpeed;

	static float minSpawnTime;
	static float maxCannonTurnSpeed;

	static int maxBrainForce;
	static int maxShootForce;
	static float startTime;

	public bool pGameThree;

	public static bool gameThree;
	// Use this for initialization
	void Awake () {
		gameThree = pGameThree; // we'll be able to use this value on other scripts
		SetUp ();
		Refresh (gameThree);
		startTime = Time.time;
	}

	/// <summary>
	/// The caps use the same formulas at maxLevel 100: spawn time 0.1, turn speed 3, brain force
	/// 175, shoot force 600.
	/// </summary>
	static void SetUp() {
		minSpawnTime = 0.5f - maxLevel * 0.004f;
		maxCannonTurnSpeed = 1 + maxLevel * 0.02f;

		maxBrainForce = 75 + maxLevel;
		maxShootForce = 400 + 2 * maxLevel;
	}

	/// <summary>
	/// Level mode reads the saved level; other modes use a fixed level of 10. At level 10: 50
	/// brains needed, force 85, spawn time 0.46 to 0.92 s, shoot force 420, turn speed 1.2, bonus
	/// 28.
	/// </summary>
	static void Refresh(bool levelMode) {
		// ***** getting the defaults

		if (levelMode) {
			level = PlayerPrefs.GetInt ("level", 1);
		} else {
			level = 10;
		}

		// brain, shoot & time stuffs
		brainsNeeded = 30 + 2 * level;
		brainForce = 75 + level; // if your level reaches 100, then 75 + 100, but the maximum is 175
		if (brainForce > maxBrainForce) {
			brainForce = maxBrainForce;
		}

		// making it faster - but not too fast
		brainMinSpawnTime = 0.5f - level * 0.004f; // if your level is 100 here, then 0.5f - 100 * 0.004f = 0.5f - 0.4f, but the minimum is 0.1f, because there are too many brains
		if (brainMinSpawnTime < minSpawnTime) {
			brainMinSpawnTime = minSpawnTime;
		}
		brainMaxSpawnTime = brainMinSpawnTime * 2;

		// also from now on the bullets goes little faster
		shootForce = 400 + 2 * level;
		if (shootForce > maxShootForce) {
			shootForce = maxShootForce;
		}
		cannonTurnSpeed = 1 + level * 0.02f; // and the speed up to x3 faster.. trying to make the game playable and too playable at the same time
		// make it maxed
		if (cannonTurnSpeed > maxCannonTurnSpeed) {
			cannonTurnSpeed = maxCannonTurnSpeed;
		}
		// ***** bonus stuffs
		levelBonus = 8 + 2 * level; // if you get further ##, you get more bonus for each
		shootWaitTime = PlayerPrefs.GetFloat ("shootWaitTime", 0.5f); // the bought load time
	}

	/// <summary>
	/// Only level, bombs and slowtimes are reset; coins and highscores stay.
	/// </summary>
	public static void ResetGameValues() {
		PlayerPrefs.SetInt ("level", 1);
		PlayerPrefs.SetInt ("bombs", 0);
		PlayerPrefs.SetInt ("slowtimes", 0);
	}

}
