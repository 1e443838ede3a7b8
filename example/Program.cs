/*
 * Plays one round of the level mode with no player at the device. Main registers BuildScene as the
 * builder of "GameThree" and DeliverContacts as the per-frame contact step, then loads the scene.
 * The load runs BuildScene and then wakes what it made, which also fills the static fields the
 * rest of the class reads, so nothing may read them before the load. Each frame, Host.Frame
 * advances time, runs due Starts, moves bodies, calls DeliverContacts and then the Updates. Play
 * then feeds in input, and Main prints any change in score, hearts or coins.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part for one round of the level mode (scene GameThree): builds the scene's
/// objects from the project's classes with their inspector values, wakes them, runs frames in
/// real time, moves the cannon and presses the shoot button as a player would, and delivers the
/// contacts that Unity's physics would report.
/// </summary>
public static class Program
{
	static ShootButtonScript shootButton;
	static MoveButtonScript moveLeft;
	static MoveButtonScript moveRight;
	static CannonMoveScript cannon;
	static CollectorScript collector;
	static RawImage[] hearts;
	static Text score;
	static Text levelBonus;
	static Text yourCoins;
	static Text earnedCoins;

	public static void Main()
	{
		PlayerPrefs.SetInt("coins", 50);
		Host.scenes["GameThree"] = BuildScene;
		Host.contacts = DeliverContacts;
		SceneManager.LoadScene("GameThree");
		Console.WriteLine("Level " + PlayerPrefs.GetInt("level", 1) + ": crush " + LevelScript.brainsNeeded + " brains. Coins: " + staticTapjoyAdsHelper.gemT.text);

		string shown = "";
		Stopwatch clock = Stopwatch.StartNew();
		// Stops at a win, at a game over, or after 5999 frames, which is about two minutes at 20
		// ms a frame.
		for (int frame = 1; frame < 6000 && !ScoreScript.won && !CollectorScript.gameOver; frame++)
		{
			Host.Frame(0.02f);
			Play();
			string now = "score " + score.text + ", hearts " + hearts.Count(h => h.enabled) + ", coins " + staticTapjoyAdsHelper.gemT.text;
			// Prints only when the summary differs from the last one, so a still frame adds no
			// line.
			if (now != shown)
				Console.WriteLine(Time.time.ToString("0.00") + "s  " + now);
			shown = now;
			// frames of 20 ms, in real time: the shoot button reloads on a stopwatch
			int wait = frame * 20 - (int)clock.ElapsedMilliseconds;
			if (wait > 0)
				Thread.Sleep(wait);
		}

		if (ScoreScript.won)
		{
			// The bonus text's parent is the YouWin image that BuildScene hid, so its activeSelf
			// tells whether the win screen was switched on.
			Console.WriteLine("YOU WIN (win screen shown: " + levelBonus.transform.parent.gameObject.activeSelf + "). Level bonus: " + levelBonus.text + ", " + earnedCoins.text + ", " + yourCoins.text);
			Console.WriteLine("Saved level: " + PlayerPrefs.GetInt("level", 1));
		}
		else
		{
			Console.WriteLine("GAME OVER (game-over screen shown: " + collector.goScreen.activeSelf + ")");
		}
	}

	/// <summary>
	/// Within Host.Build the new component is not woken on AddComponent. It waits until the whole
	/// build returns, so the fields set after this call are in place before Awake.
	/// </summary>
	static T Make<T>(string name, string tag = "Untagged") where T : Component
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		return g.AddComponent<T>();
	}

	/// <summary>
	/// An inactive child is inactive in the hierarchy, so Build's wake pass skips it until it is
	/// switched on.
	/// </summary>
	static T Under<T>(Component parent, string name, bool active = true) where T : Component
	{
		T c = Make<T>(name);
		c.transform.SetParent(parent.transform);
		c.gameObject.SetActive(active);
		return c;
	}

	/// <summary>
	/// Runs inside Host.Build, so every field below is set before any of these scripts gets Awake
	/// or OnEnable.
	/// </summary>
	static void BuildScene()
	{
		// the objects kept from the menu
		staticSoundScript sound = Make<staticSoundScript>("Sound");
		sound.pmusic = sound.gameObject.AddComponent<AudioSource>();
		sound.psfx = sound.gameObject.AddComponent<AudioSource>();
		sound.standardMusicLoop = new AudioClip("menu loop");
		sound.gameMusicLoop = new AudioClip("game loop");
		sound.clickS = sound.crushS = sound.explosionS = sound.shootS = new AudioClip("sfx");
		sound.buyS = sound.gameoverS = sound.winS = sound.loselifeS = new AudioClip("sfx");
		TapjoyAdsScript tapjoy = Make<TapjoyAdsScript>("Tapjoy");
		tapjoy.myOfferWall = "OfferWall";
		tapjoy.myVideoAd = "VideoAd";
		tapjoy.myExitAd = "ExitAd";
		tapjoy.myPauseAd = "PauseAd";
		tapjoy.myShopAd = "ShopAd";
		staticTapjoyAdsHelper adsHelper = Make<staticTapjoyAdsHelper>("AdsHelper");
		adsHelper.errorScreen = Under<Image>(adsHelper, "ErrorScreen", false);
		adsHelper.earnedScreen = Under<Image>(adsHelper, "EarnedScreen", false);
		adsHelper.notEnoughGemsScreen = Under<Image>(adsHelper, "NotEnoughGemsScreen", false);
		adsHelper.outOfAdsScreen = Under<Image>(adsHelper, "OutOfAdsScreen", false);
		adsHelper.freeGemsScreen = Under<Image>(adsHelper, "FreeGemsScreen", false);
		adsHelper.earnedText = Under<Text>(adsHelper.earnedScreen, "EarnedText");
		Make<Text>("CoinText").gameObject.AddComponent<gemTextScript>();

		// the level
		Make<LevelScript>("Level").pGameThree = true;
		score = Make<Text>("Score");
		ScoreScript scoreScript = score.gameObject.AddComponent<ScoreScript>();
		scoreScript.YouWinParent = Make<RawImage>("YouWin");
		// Its three texts and button stay active themselves but sit inactive in the hierarchy
		// until this parent is turned on.
		scoreScript.YouWinParent.gameObject.SetActive(false);
		levelBonus = scoreScript.levelBonus = Under<Text>(scoreScript.YouWinParent, "LevelBonus");
		earnedCoins = scoreScript.earnedCoins = Under<Text>(scoreScript.YouWinParent, "EarnedCoins");
		yourCoins = scoreScript.yourCoins = Under<Text>(scoreScript.YouWinParent, "YourCoins");
		scoreScript.FreeCoinsButton = Under<Button>(scoreScript.YouWinParent, "FreeCoins");

		// the collector at the bottom, and the hearts
		collector = Make<CollectorScript>("Collector", "collector");
		collector.gameObject.AddComponent<BoxCollider2D>();
		// The camera's orthographic size is 5 around the origin, so the bottom edge is at y -5.
		// DeliverContacts reports a brain once it is below -5.5 + 0.5 = -5, that is, off the
		// bottom of the screen.
		collector.transform.position = new Vector3(0, -5.5f, 0);
		collector.gameThree = true;
		collector.goScreen = Make<Image>("GameOver").gameObject;
		collector.SaveGoScreen = Make<Image>("SaveMe").gameObject;
		collector.newHighscore = Make<Image>("NewHighscore").gameObject;
		foreach (GameObject screen in new[] { collector.goScreen, collector.SaveGoScreen, collector.newHighscore })
			screen.SetActive(false);
		collector.scoreText = Make<Text>("EndScore");
		collector.highscoreText = Make<Text>("EndHighscore");
		LifeScript life = Make<LifeScript>("Hearts");
		// Also kept in the static field, so Main can count the enabled hearts.
		hearts = new[] { Under<RawImage>(life, "Heart1"), Under<RawImage>(life, "Heart2"), Under<RawImage>(life, "Heart3") };
		life.Heart1 = hearts[0];
		life.Heart2 = hearts[1];
		life.Heart3 = hearts[2];
		life.collectorScript = collector;
		life.LoseLifeScreen = Make<Animator>("LoseLifeScreen");
		collector.lifeScript = life;

		// the combo bar and counter
		ComboBar bar = Make<Slider>("ComboBar").gameObject.AddComponent<ComboBar>();
		bar.GetComponent<Slider>().maxValue = 100;
		bar.image = Under<Image>(bar, "Fill");
		bar.CannonEffect = Make<SpriteRenderer>("CannonEffect").gameObject;
		bar.CannonEffect.SetActive(false);
		bar.cs = collector;
		bar.gameThree = true;
		ComboScript combo = Make<RawImage>("Combo").gameObject.AddComponent<ComboScript>();
		Under<Text>(combo, "ComboText");
		combo.cb = bar;

		// the cannon, moved along the bottom by two buttons
		cannon = Make<SpriteRenderer>("Cannon").gameObject.AddComponent<CannonMoveScript>();
		cannon.startPos0To1 = new Vector2(0.15f, 0.1f);
		cannon.endPos0To1 = new Vector2(0.85f, 0.1f);
		cannon.speed = 1;
		ShootScript shoot = cannon.gameObject.AddComponent<ShootScript>();
		shoot.bulletPos = new GameObject("BulletPos").transform;
		shoot.bulletPos.SetParent(cannon.transform);
		shoot.HelpLine = Under<SpriteRenderer>(cannon, "HelpLine", false).gameObject;
		shoot.normalObject = Bullet("Bullet", 0.3f);
		shoot.biggerObject = Bullet("BigBullet", 0.6f);
		shoot.cs = combo;
		shoot.cb = bar;
		shoot.multipleShots = true;
		shootButton = Make<Button>("ShootButton").gameObject.AddComponent<ShootButtonScript>();
		shootButton.shootScript = shoot;
		shootButton.slider = Make<Slider>("ShootSlider");
		shoot.shootButton = shootButton.gameObject;
		moveLeft = Make<BoxCollider2D>("MoveLeft").gameObject.AddComponent<MoveButtonScript>();
		moveRight = Make<BoxCollider2D>("MoveRight").gameObject.AddComponent<MoveButtonScript>();
		moveRight.IsMoveUpButton = true;
		moveLeft.cms = moveRight.cms = cannon;

		// the falling brains
		SpriteRenderer brain = Make<SpriteRenderer>("Brain", "brain");
		brain.transform.localScale = new Vector3(0.6f, 0.6f, 1);
		brain.gameObject.AddComponent<Rigidbody2D>();
		brain.gameObject.AddComponent<BoxCollider2D>();
		brain.gameObject.AddComponent<BrainScript>();
		Host.Asset(brain.gameObject);
		Make<CreatePrefabsByTime>("BrainSpawner").allPrefabs = new[] { brain.gameObject };
	}

	/// <summary>
	/// Builds a bullet prefab tagged "projectile". Its scale doubles as the diameter that
	/// DeliverContacts uses for contact, so 0.3 and 0.6 give the two bullet sizes.
	/// </summary>
	static Rigidbody2D Bullet(string name, float size)
	{
		Rigidbody2D bullet = Make<Rigidbody2D>(name, "projectile");
		bullet.transform.localScale = new Vector3(size, size, 1);
		bullet.gameObject.AddComponent<SpriteRenderer>();
		bullet.gameObject.AddComponent<CircleCollider2D>();
		bullet.gameObject.AddComponent<ProjectileScript>();
		Host.Asset(bullet.gameObject);
		return bullet;
	}

	/// <summary>
	/// Only objects active in the hierarchy count, so brains and bullets that are switched off are
	/// left out.
	/// </summary>
	static IEnumerable<T> Live<T>(string tag) where T : Component
	{
		return UnityEngine.Object.FindObjectsOfType<T>().Where(c => c.gameObject.tag == tag && c.gameObject.activeInHierarchy);
	}

	/// <summary>
	/// The player: moves the cannon under the lowest brain still above it, and shoots while a brain
	/// is over the cannon.
	/// </summary>
	static void Play()
	{
		Vector3 c = cannon.transform.position;
		// Ignores brains within 0.5 above the cannon and those at y 5 or above, the camera's top
		// edge, that is, brains not yet on screen.
		BrainScript[] above = Live<BrainScript>("brain").Where(b => b.transform.position.y > c.y + 0.5f && b.transform.position.y < 5).ToArray();
		BrainScript target = above.OrderBy(b => b.transform.position.y).FirstOrDefault();
		// For a cannon at x 0 and a target at 0.25, dx is 0.25. Right is held and left released.
		// Within 0.1 either way both buttons are released, which keeps the cannon from jittering
		// around the target.
		float dx = target == null ? 0 : target.transform.position.x - c.x;
		Hold(moveRight, dx > 0.1f);
		Hold(moveLeft, dx < -0.1f);
		// Fires when any brain on screen is within 0.3 horizontally, not only the target.
		if (above.Any(b => Math.Abs(b.transform.position.x - c.x) < 0.3f))
			shootButton.ButtonPressed();
	}

	static void Hold(MoveButtonScript button, bool down)
	{
		// Sent every frame, so a button stays down for exactly the frames in which the condition
		// holds.
		button.gameObject.SendMessage(down ? "OnMouseDown" : "OnMouseUp");
	}

	/// <summary>Unity's physics: a bullet meeting a brain, a brain reaching the collector.</summary>
	static void DeliverContacts()
	{
		// Snapshots both lists, because the messages below can switch brains and bullets off while
		// the loops run.
		foreach (BrainScript brain in Live<BrainScript>("brain").ToArray())
		{
			Vector3 p = brain.transform.position;
			foreach (ProjectileScript bullet in Live<ProjectileScript>("projectile").ToArray())
			{
				Vector3 d = bullet.transform.position - p;
				// The reach is half the sum of the diameters: 0.45 for a 0.3 bullet against a 0.6
				// brain, or 0.6 for the big bullet. It is compared squared, and z is ignored.
				float reach = (bullet.transform.localScale.x + brain.transform.localScale.x) / 2;
				// Rechecking the brain makes a brain crushed by one bullet meet no further bullets
				// in this frame.
				if (d.x * d.x + d.y * d.y < reach * reach && brain.gameObject.activeInHierarchy)
					bullet.gameObject.SendMessage("OnTriggerEnter2D", brain.GetComponent<Collider2D>());
			}
			// A brain crushed this frame is no longer active, so it never reaches the collector. A
			// missed one is reported to both sides, as a trigger contact is.
			if (brain.gameObject.activeInHierarchy && p.y < collector.transform.position.y + 0.5f)
			{
				collector.gameObject.SendMessage("OnTriggerEnter2D", brain.GetComponent<Collider2D>());
				brain.gameObject.SendMessage("OnTriggerEnter2D", collector.GetComponent<Collider2D>());
			}
		}
	}
}
