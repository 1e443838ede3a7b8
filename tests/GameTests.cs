/*
 * Drives the level mode and the endless mode through the World and Host test helpers. Round builds
 * one round's objects, wires them to each other and runs a first frame. Each test then calls game
 * methods, sends collision messages or advances frames, and checks components, static fields and
 * PlayerPrefs. Any PlayerPrefs a test needs must be set inside the callback given to Round or
 * World.Fresh, because the scripts read them on that first frame. Expected speeds and drains are
 * written as multiples of 0.02, the per-frame step these tests assume.
 */
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The level mode (GameThree) and the endless mode (GameTwo).</summary>
public class GameTests
{
	/// <summary>
	/// Holds the components Round creates so each test can reach them. The fields are filled inside
	/// World.Fresh and are only complete once Round returns.
	/// </summary>
	class Game
	{
		public ScoreScript score;
		public CollectorScript collector;
		public LifeScript life;
		public ComboBar bar;
		public ComboScript combo;
		public ShootScript shoot;
		public ShootButtonScript button;
	}

	/// <summary>
	/// Passes false to World.Child so the child starts inactive. Screens built this way let a test
	/// check that the game turns them on.
	/// </summary>
	static T Hidden<T>(Component parent) where T : Component
	{
		return World.Child<T>(parent, false);
	}

	/// <summary>
	/// Builds the projectile prefab the cannon clones: a renderer, a circle collider and a
	/// ProjectileScript. Tests find the clones through that script.
	/// </summary>
	static Rigidbody2D Bullet()
	{
		Rigidbody2D bullet = World.Prefab<Rigidbody2D>("projectile");
		bullet.gameObject.AddComponent<SpriteRenderer>();
		bullet.gameObject.AddComponent<CircleCollider2D>();
		bullet.gameObject.AddComponent<ProjectileScript>();
		return bullet;
	}

	/// <summary>
	/// Builds the brain prefab a spawner clones, with a renderer, a body and a box collider, and
	/// returns its GameObject for allPrefabs.
	/// </summary>
	static GameObject BrainPrefab()
	{
		BrainScript brain = World.Prefab<BrainScript>("brain");
		brain.gameObject.AddComponent<SpriteRenderer>();
		brain.gameObject.AddComponent<Rigidbody2D>();
		brain.gameObject.AddComponent<BoxCollider2D>();
		return brain.gameObject;
	}

	/// <summary>One round's objects as the scene holds them: score, collector, hearts, combo and cannon.</summary>
	static Game Round(bool gameThree, Action<Game> more = null)
	{
		// Every reference the scripts use is assigned before more runs and before the first frame.
		// A test's callback can therefore change PlayerPrefs or add objects, and the scripts'
		// start-up still sees them.
		Game g = new Game();
		World.Fresh(() =>
		{
			// The flag picks level mode (true) or endless mode (false). LevelValues shows that the
			// same level then yields a different brainsNeeded and brainForce.
			World.Add<LevelScript>().pGameThree = gameThree;
			g.score = World.Add<Text>().gameObject.AddComponent<ScoreScript>();
			g.score.YouWinParent = Hidden<RawImage>(g.score);
			g.score.levelBonus = World.Add<Text>();
			g.score.yourCoins = World.Add<Text>();
			g.score.earnedCoins = World.Add<Text>();
			g.collector = World.Add<BoxCollider2D>("collector").gameObject.AddComponent<CollectorScript>();
			g.collector.gameThree = gameThree;
			// The three collector screens start hidden so the game-over, save-me and new-highscore
			// paths can be seen switching them on.
			g.collector.goScreen = Hidden<Image>(g.collector).gameObject;
			g.collector.SaveGoScreen = Hidden<Image>(g.collector).gameObject;
			g.collector.newHighscore = Hidden<Image>(g.collector).gameObject;
			g.collector.scoreText = World.Add<Text>();
			g.collector.highscoreText = World.Add<Text>();
			g.life = World.Add<LifeScript>();
			g.life.Heart1 = World.Add<RawImage>();
			g.life.Heart2 = World.Add<RawImage>();
			g.life.Heart3 = World.Add<RawImage>();
			g.life.LoseLifeScreen = World.Add<Animator>();
			// Life and collector hold references to each other: losing hearts reaches the
			// collector, and a brain at the collector reaches the hearts.
			g.life.collectorScript = g.collector;
			g.collector.lifeScript = g.life;
			g.bar = World.Add<Slider>().gameObject.AddComponent<ComboBar>();
			// A maximum of 100 makes every fill and drain in the tests read as a percentage of a
			// full combo bar.
			g.bar.GetComponent<Slider>().maxValue = 100;
			g.bar.image = World.Add<Image>();
			g.bar.CannonEffect = Hidden<SpriteRenderer>(g.bar).gameObject;
			g.bar.cs = g.collector;
			g.bar.gameThree = gameThree;
			g.combo = World.Add<RawImage>().gameObject.AddComponent<ComboScript>();
			World.Child<Text>(g.combo);
			g.combo.cb = g.bar;
			g.shoot = World.Add<ShootScript>();
			g.shoot.bulletPos = World.Child<SpriteRenderer>(g.shoot).transform;
			// The muzzle sits at (0, -4, 0), which is where Shooting expects a fresh bullet to
			// appear.
			g.shoot.bulletPos.position = new Vector3(0, -4, 0);
			g.shoot.HelpLine = Hidden<SpriteRenderer>(g.shoot).gameObject;
			g.shoot.normalObject = Bullet();
			g.shoot.biggerObject = Bullet();
			// The bigger prefab has scale 2, the size later expected for combo bullets and for the
			// bought bigger projectile.
			g.shoot.biggerObject.transform.localScale = new Vector3(2, 2, 1);
			g.shoot.cs = g.combo;
			g.shoot.cb = g.bar;
			// With multipleShots on, firing does not end the round. Shooting turns it off to show
			// the single-shot path destroying the cannon.
			g.shoot.multipleShots = true;
			g.button = World.Add<ShootButtonScript>();
			g.button.shootScript = g.shoot;
			g.button.slider = World.Add<Slider>();
			g.shoot.shootButton = g.button.gameObject;
			// On game over the collector destroys the cannon and its button, which is why tests
			// expect g.shoot to compare equal to null afterwards.
			g.collector.DestroyOnGameOver = new[] { g.shoot.gameObject, g.button.gameObject };
			if (more != null)
				more(g);
		});
		// One frame lets every script run its start-up against the values set above.
		Host.Frame();
		return g;
	}

	static ProjectileScript[] Bullets()
	{
		return UnityEngine.Object.FindObjectsOfType<ProjectileScript>();
	}

	static BrainScript[] Brains()
	{
		return UnityEngine.Object.FindObjectsOfType<BrainScript>();
	}

	[Fact]
	public void LevelValues()
	{
		// Level 5 in level mode with a bought wait time of 0.3 s. LevelScript's values are static,
		// so each block checks them right after its own round.
		Round(true, g =>
		{
			PlayerPrefs.SetInt("level", 5);
			PlayerPrefs.SetFloat("shootWaitTime", 0.3f);
		});
		Assert.Equal(40, LevelScript.brainsNeeded);
		Assert.Equal(80, LevelScript.brainForce);
		Assert.Equal(0.48f, LevelScript.brainMinSpawnTime, 4);
		Assert.Equal(0.96f, LevelScript.brainMaxSpawnTime, 4);
		Assert.Equal(410, LevelScript.shootForce);
		Assert.Equal(1.1f, LevelScript.cannonTurnSpeed, 4);
		Assert.Equal(18, LevelScript.levelBonus);
		// In level mode the wait time comes through from PlayerPrefs unchanged.
		Assert.Equal(0.3f, LevelScript.shootWaitTime);

		// The endless round sets no wait time and expects 0.5, with different brain counts and
		// force for the same level 5.
		Round(false, g => PlayerPrefs.SetInt("level", 5));
		Assert.Equal(50, LevelScript.brainsNeeded);
		Assert.Equal(85, LevelScript.brainForce);
		Assert.Equal(0.5f, LevelScript.shootWaitTime);
	}

	[Fact]
	public void LevelScript_CapsItsValuesAtLevel100()
	{
		// Level 250 is expected to give the same values as the cap, for example brain force 175,
		// shoot force 600 and a minimum spawn time of 0.1.
		Round(true, g => PlayerPrefs.SetInt("level", 250));
		Assert.Equal(175, LevelScript.brainForce);
		Assert.Equal(0.1f, LevelScript.brainMinSpawnTime, 4);
		Assert.Equal(600, LevelScript.shootForce);
		Assert.Equal(3, LevelScript.cannonTurnSpeed, 4);
		Assert.Equal(530, LevelScript.brainsNeeded);
		Assert.Equal(508, LevelScript.levelBonus);
	}

	static void Reload(Game g, int milliseconds)
	{
		// The sleep is on the real clock and is followed by a single frame, so the reload bar
		// moves with elapsed time rather than with frame count. Callers check ranges, and they add
		// a zero-wait frame so a full bar is reported.
		Thread.Sleep(milliseconds);
		Host.Frame();
	}

	[Fact]
	public void Shooting()
	{
		// With a 0.2 s wait, the first press fires at once and empties the bar, and a press before
		// the bar refills fires nothing.
		Game g = Round(true, g => PlayerPrefs.SetFloat("shootWaitTime", 0.2f));
		g.button.ButtonPressed();
		ProjectileScript bullet = Bullets().Single();
		Assert.Equal(new Vector3(0, -4, 0), bullet.transform.position);
		// The expected launch speed is 402 × 0.02 = 8.04 upward.
		Assert.Equal(new Vector2(0, 402 * 0.02f), bullet.GetComponent<Rigidbody2D>().velocity);
		Assert.Equal("shootS", World.Sfx);
		Assert.Equal(0, g.button.slider.value);
		g.button.ButtonPressed();
		Assert.Single(Bullets());
		// After 100 ms of a 200 ms wait the bar should be about half full. The 0.3–0.9 range
		// allows for timing jitter.
		Reload(g, 100);
		Assert.InRange(g.button.slider.value, 0.3f, 0.9f);
		Reload(g, 150);
		Reload(g, 0);
		Assert.Equal(1, g.button.slider.value);
		g.button.ButtonPressed();
		// With multiple shots on, the new shot removes the earlier bullet, so the old reference
		// compares equal to null and only one bullet remains.
		Assert.True(bullet == null);
		Assert.Single(Bullets());

		// A full combo bar turns the next shot into a combo bullet: the scale-2 prefab with 9
		// bounces. The bar is spent back to 0.
		g.bar.FillBar(100);
		g.shoot.Shoot();
		ProjectileScript combo = Bullets().Single(b => b.isComboProjectile);
		Assert.Equal(2, combo.transform.localScale.x);
		Assert.Equal(9, combo.bounceTimes);
		Assert.Equal(0, g.bar.value());

		// With multipleShots off, ShootController's Shoot is expected to destroy both the cannon
		// and its button.
		g.shoot.multipleShots = false;
		ShootController controller = g.shoot.gameObject.AddComponent<ShootController>();
		Host.Frame();
		controller.Shoot();
		Assert.True(g.shoot == null);
		Assert.True(g.button == null);
	}

	[Fact]
	public void ShootButton_DoesNotReloadWhilePaused()
	{
		// While paused the bar stays at 0, however long the wait. After unpausing, 300 ms exceeds
		// the 0.2 s wait and fills it.
		Game g = Round(true, g => PlayerPrefs.SetFloat("shootWaitTime", 0.2f));
		g.button.ButtonPressed();
		PauseButtonScript.pause = true;
		Reload(g, 300);
		Assert.Equal(0, g.button.slider.value);
		PauseButtonScript.pause = false;
		Reload(g, 300);
		Reload(g, 0);
		Assert.Equal(1, g.button.slider.value);

		// A pause and resume, then a full wait and a press, must start the reload again from
		// empty. The next frame therefore shows at most half a bar.
		PauseButtonScript.pause = true;
		Reload(g, 0);
		PauseButtonScript.pause = false;
		Reload(g, 0);
		Reload(g, 300);
		g.button.ButtonPressed();
		Reload(g, 0);
		Assert.InRange(g.button.slider.value, 0, 0.5f);
	}

	[Fact]
	public void ShootScript_AppliesTheBoughtSkills()
	{
		TurnScript turn = null;
		// All four skills are marked as bought before start-up. TurnScript starts disabled so that
		// the check that start-up enables it means something.
		Game g = Round(true, g =>
		{
			foreach (string skill in new[] { "turnCannon", "biggerProjectile", "bouncyProjectile", "helpLine" })
				PlayerPrefs.SetString(skill, "buyed");
			turn = g.shoot.gameObject.AddComponent<TurnScript>();
			turn.enabled = false;
		});
		Assert.True(turn.enabled);
		Assert.True(g.shoot.HelpLine.activeSelf);
		g.button.ButtonPressed();
		ProjectileScript bullet = Bullets().Single();
		// The bought bigger projectile uses scale 2 and 6 bounces but is not a combo bullet.
		Assert.Equal(2, bullet.transform.localScale.x);
		Assert.False(bullet.isComboProjectile);
		Assert.Equal(6, bullet.bounceTimes);
	}

	/// <summary>A bullet already in the scene, beside a brain spawner.</summary>
	static ProjectileScript BulletAmongBrains(Game g)
	{
		// The spawner gives the scene one brain to hit. The bullet is placed directly rather than
		// fired, and it gets the combo reference so crushed brains count.
		World.Add<CreatePrefabsByTime>().allPrefabs = new[] { BrainPrefab() };
		ProjectileScript bullet = World.Add<Rigidbody2D>("projectile").gameObject.AddComponent<ProjectileScript>();
		bullet.gameObject.AddComponent<SpriteRenderer>();
		bullet.gameObject.AddComponent<CircleCollider2D>();
		bullet.cs = g.combo;
		return bullet;
	}

	[Fact]
	public void Projectile()
	{
		ProjectileScript bullet = null;
		// Endless mode with a full bar, and a bullet that changes colour, shows a wall effect and
		// grows.
		Game g = Round(false, g =>
		{
			bullet = BulletAmongBrains(g);
			World.Child<ParticleSystem>(bullet);
			bullet.changeColor = bullet.wallEffect = bullet.changeSize = true;
			g.bar.GetComponent<Slider>().value = 100;
		});
		Host.Frame();
		SpriteRenderer sr = bullet.GetComponent<SpriteRenderer>();
		Rigidbody2D rb = bullet.GetComponent<Rigidbody2D>();
		// A starting speed of 8 makes each multiplier below easy to read.
		rb.velocity = new Vector2(0, 8);

		BrainScript brain = Brains().Single();
		// A "bspeedup" contact is expected to raise the speed from 8 to 12 (× 1.5) and turn the
		// bullet red.
		World.Send(bullet, "OnTriggerEnter2D", "bspeedup");
		Assert.Equal(12, rb.velocity.y, 3);
		Assert.Equal(Color.red, sr.color);
		// Touching a brain alone does not crush it.
		bullet.gameObject.SendMessage("OnTriggerEnter2D", brain.GetComponent<Collider2D>());
		Assert.True(brain.gameObject.activeSelf);
		// Pressing the bullet crushes the brain it touches. The combo becomes 1, the scale grows
		// to 1.25 and the speed doubles from 12 to 24.
		bullet.OnPointerDown();
		Assert.False(brain.gameObject.activeSelf);
		Assert.Equal(1, g.combo.combo);
		Assert.Equal(1.25f, bullet.transform.localScale.x);
		Assert.Equal(24, rb.velocity.y, 3);
		// Holding drains the bar: 10 frames × 0.02 × 100 = 20, leaving 80.
		Host.Frames(10);
		Assert.Equal(100 - 10 * 0.02f * 100, g.bar.value(), 2);
		// Releasing halves the speed back to 12. After 75 more frames (1.5 s) the earlier speed-up
		// has worn off and the speed is 8 again.
		bullet.OnPointerUp();
		Assert.Equal(12, rb.velocity.y, 3);
		Host.Frames(75);
		Assert.Equal(8, rb.velocity.y, 3);

		// Each of the first three wall hits must change the colour. The fourth hit destroys the
		// bullet.
		for (int i = 0; i < 3; i++)
		{
			Color before = sr.color;
			World.Send(bullet, "OnCollisionEnter2D", "wall");
			Assert.NotEqual(before, sr.color);
		}
		Assert.True(bullet.GetComponentInChildren<ParticleSystem>().isPlaying);
		World.Send(bullet, "OnCollisionEnter2D", "wall");
		Assert.True(bullet == null);
	}

	[Fact]
	public void Projectile_GrowsUpToFourTimesItsSize()
	{
		ProjectileScript bullet = null;
		Game g = Round(true, g =>
		{
			bullet = BulletAmongBrains(g);
			bullet.changeSize = true;
		});
		Host.Frame();
		// Each pass feeds the first brain's collider to the bullet, then waits 50 frames. The
		// expected scale, 1.25^7 ≈ 4.77, means only seven of the ten contacts make it grow.
		for (int i = 0; i < 10; i++)
		{
			BrainScript brain = Brains()[0];
			bullet.gameObject.SendMessage("OnTriggerEnter2D", brain.GetComponent<Collider2D>());
			Host.Frames(50);
		}
		Assert.Equal((float)Math.Pow(1.25, 7), bullet.transform.localScale.x, 3);
	}

	[Fact]
	public void FallingBrains()
	{
		CollectorScript collector = null;
		Round(true, g =>
		{
			World.Add<CreatePrefabsByTime>().allPrefabs = new[] { BrainPrefab() };
			collector = g.collector;
		});
		Host.Frame();
		BrainScript brain = Brains().Single();
		// The brain spawns at 5.5 moving at −76 × 0.02 = −1.52, so after one frame it sits 1.52 ×
		// 0.02 ≈ 0.03 lower.
		Assert.Equal(5.5f - 76 * 0.02f * 0.02f, brain.transform.position.y, 3);
		Assert.Equal(-76 * 0.02f, brain.GetComponent<Rigidbody2D>().velocity.y, 3);
		// Reaching the collector returns the brain to its pool: it is deactivated and its velocity
		// is zeroed.
		World.Send(brain, "OnTriggerEnter2D", "collector");
		Assert.False(brain.gameObject.activeSelf);
		Assert.Equal(0, brain.GetComponent<Rigidbody2D>().velocity.y, 3);
		// Up to 60 frames are allowed for the spawner to release the brain again at its falling
		// speed.
		for (int i = 0; i < 60 && !brain.gameObject.activeSelf; i++)
			Host.Frame();
		Assert.True(brain.gameObject.activeSelf);
		Assert.Equal(-76 * 0.02f, brain.GetComponent<Rigidbody2D>().velocity.y, 3);
		// Still only one pooled object exists, so the spawner reused the brain instead of creating
		// another.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<PooledObject>());

		ObjectPoolScript pool = null;
		// A separate scene tests ObjectPoolScript. A brain force of 100 should give a velocity of
		// −2, and a fixed 1 s spawn time over 60 frames should give two brains.
		World.Fresh(() =>
		{
			pool = World.Add<ObjectPoolScript>();
			pool.transform.position = new Vector3(0, 6, 0);
			Rigidbody2D prefab = World.Prefab<Rigidbody2D>("brain");
			prefab.gameObject.AddComponent<SpriteRenderer>();
			prefab.gameObject.AddComponent<ObjectScript>();
			pool.allObjects = new[] { prefab };
			pool.allColors = new[] { Color.green };
			pool.brainStart = World.Add<SpriteRenderer>().transform;
			pool.brainEnd = World.Add<SpriteRenderer>().transform;
			pool.brainEnd.position = new Vector3(2, 0, 0);
			LevelScript.brainForce = 100;
			LevelScript.brainMinSpawnTime = LevelScript.brainMaxSpawnTime = 1;
		});
		Host.Frames(60);
		Rigidbody2D[] spawned = pool.GetComponentsInChildren<Rigidbody2D>();
		Assert.Equal(2, spawned.Length);
		Assert.Equal(Color.green, spawned[0].GetComponent<SpriteRenderer>().color);
		Assert.Equal(-2, spawned[1].velocity.y, 3);
		// Spawns are placed between brainStart at x 0 and brainEnd at x 2.
		Assert.InRange(spawned[1].transform.position.x, 0, 2);
		// A "destroyer" contact destroys the brain outright, and DestroyAllBrains removes the
		// rest.
		World.Send(spawned[0], "OnTriggerEnter2D", "destroyer");
		Assert.True(spawned[0] == null);
		pool.DestroyAllBrains();
		Assert.True(spawned[1] == null);
	}

	[Fact]
	public void ComboAndScore()
	{
		// Endless mode with the bar at 40.
		Game g = Round(false, g => g.bar.GetComponent<Slider>().value = 40);
		Text counter = g.combo.GetComponentInChildren<Text>();
		// The first combo scores 1 and adds 30 to the bar, giving 70.
		g.combo.Combo(null);
		Assert.Equal("1", g.score.GetComponent<Text>().text);
		Assert.Equal(70, g.bar.value());
		Host.Frame();
		// A second combo in the next frame makes the combo 2 and adds 2 points for a total of 3.
		// The bar reaches 100 (70 + 30).
		g.combo.Combo(null);
		Assert.Equal(2, g.combo.combo);
		Assert.Equal("2X", counter.text);
		Assert.Equal(1, counter.color.a);
		Assert.Equal("3", g.score.GetComponent<Text>().text);
		Assert.Equal(100, g.bar.value());
		// In endless mode a full bar does not switch on the cannon effect.
		Assert.False(g.bar.CannonEffect.activeSelf);
		// Thirteen frames without a combo reset it to 0 and fade the counter out.
		Host.Frames(13);
		Assert.Equal(0, g.combo.combo);
		Assert.Equal(0, counter.color.a);

		// With the tutorial flag on, a drain of 100 leaves the bar full. Without it, emptying the
		// bar in endless mode ends the game.
		g.bar.tutorial = true;
		g.bar.FillBar(-100);
		Assert.Equal(100, g.bar.value());
		g.bar.tutorial = false;
		g.bar.FillBar(-100);
		Assert.True(CollectorScript.gameOver);
		Assert.True(g.collector.goScreen.activeSelf);
	}

	[Fact]
	public void ScoreScript_WinsTheLevelAtTheNeededScore()
	{
		// Level 3 in level mode needs 36 points, and the player starts with 5 coins.
		Game g = Round(true, g =>
		{
			PlayerPrefs.SetInt("coins", 5);
			PlayerPrefs.SetInt("level", 3);
		});
		Host.Frames(2);
		Text score = g.score.GetComponent<Text>();
		Assert.Equal("0/36", score.text);
		// Six combos score 1 + 2 + … + 6 = 21 and are expected to light the cannon effect and turn
		// the bar magenta.
		for (int i = 0; i < 6; i++)
			g.combo.Combo(null);
		Assert.True(g.bar.CannonEffect.activeSelf);
		Assert.Equal(Color.magenta, g.bar.image.color);
		Assert.Equal("21/36", score.text);
		Assert.False(g.score.YouWinParent.gameObject.activeSelf);
		// Fifteen more points reach 36 and win. The level rises to 4, and a bonus of 14 makes the
		// coins 5 + 14 = 19.
		ScoreScript.AddPoint(15);
		Assert.True(g.score.YouWinParent.gameObject.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("level"));
		Assert.Equal(5 + 14, PlayerPrefs.GetInt("coins"));
		Assert.Equal("19", World.coins.text);
		Assert.Equal("14", g.score.levelBonus.text);
		Assert.Equal("EARNED COINS 14", g.score.earnedCoins.text);
		Assert.Equal("YOUR COINS: 19", g.score.yourCoins.text);
		Assert.Equal("winS", World.Sfx);
		Assert.Equal("LevelEnd", TapjoyAdsScript.p.name);
		// Points after the win must not raise the level again.
		ScoreScript.AddPoint(1);
		Assert.Equal(4, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void LivesAndGameOver()
	{
		// Hard mode with a stored highscore of 2, against which the later score of 5 is compared.
		Game g = Round(false, g =>
		{
			PlayerPrefs.SetString("mode", "hard");
			PlayerPrefs.SetInt("hardhighscore", 2);
		});
		ScoreScript.AddPoint(5);
		// A brain reaching the collector costs the third heart and plays the red blink.
		World.Send(g.collector, "OnTriggerEnter2D", "brain");
		Assert.False(g.life.Heart3.enabled);
		Assert.Equal("loselifeS", World.Sfx);
		Assert.Equal("BlinkRed", g.life.LoseLifeScreen.playedState);
		// A projectile at the collector costs nothing. Only the third brain ends the game.
		World.Send(g.collector, "OnTriggerEnter2D", "projectile");
		World.Send(g.collector, "OnTriggerEnter2D", "brain");
		Assert.False(CollectorScript.gameOver);
		World.Send(g.collector, "OnTriggerEnter2D", "brain");
		Assert.True(CollectorScript.gameOver);
		Assert.True(g.collector.goScreen.activeSelf);
		Assert.True(g.shoot == null);
		// A score of 5 beats the stored 2, so it is saved and the new-highscore screen is shown.
		Assert.Equal(5, PlayerPrefs.GetInt("hardhighscore"));
		Assert.True(g.collector.newHighscore.activeSelf);
		Assert.Equal("5", g.collector.scoreText.text);
		Assert.Equal("gameoverS", World.Sfx);
		Assert.Equal("LevelEnd", TapjoyAdsScript.p.name);
	}

	[Fact]
	public void CollectorScript_SaveMeCosts100Coins_GiveUpEndsTheGame()
	{
		// With save-me on and 150 coins, losing three lives shows the save screen and hides the
		// cannon instead of ending the game.
		Game g = Round(false, g => PlayerPrefs.SetInt("coins", 150));
		g.collector.saveMeOption = true;
		for (int i = 0; i < 3; i++)
			g.life.LoseALife();
		Assert.True(g.collector.SaveGoScreen.activeSelf);
		Assert.False(g.shoot.gameObject.activeSelf);
		Assert.False(g.collector.goScreen.activeSelf);
		// Saving costs 100, leaving 50, and restores the hearts and the cannon.
		g.collector.SaveMe();
		Assert.Equal(50, PlayerPrefs.GetInt("coins"));
		Assert.Equal("50", World.coins.text);
		Assert.False(CollectorScript.gameOver);
		Assert.True(g.shoot.gameObject.activeSelf);
		Assert.True(g.life.Heart1.enabled && g.life.Heart3.enabled);

		for (int i = 0; i < 3; i++)
			g.life.LoseALife();
		// With 50 coins a second save is refused and the not-enough screen is shown. GiveUp then
		// ends the game.
		g.collector.SaveMe();
		Assert.True(World.Shown(World.ads.notEnoughGemsScreen));
		Assert.Equal(50, PlayerPrefs.GetInt("coins"));
		g.collector.GiveUp();
		Assert.False(g.collector.SaveGoScreen.activeSelf);
		Assert.True(g.collector.goScreen.activeSelf);
		Assert.True(g.shoot == null);
	}

	[Fact]
	public void DestroyTheBrains_CrushesAndScoresTheBrainsInTheExplosion()
	{
		DestroyTheBrains explosion = null;
		Game g = Round(false, g =>
		{
			World.Add<CreatePrefabsByTime>().allPrefabs = new[] { BrainPrefab() };
			explosion = World.Add<DestroyTheBrains>();
		});
		Host.Frame();
		BrainScript brain = Brains().Single();
		// The explosion crushes the brain, scores 1 and plays the crush sound without costing a
		// heart.
		explosion.gameObject.SendMessage("OnTriggerEnter2D", brain.GetComponent<Collider2D>());
		Assert.False(brain.gameObject.activeSelf);
		Assert.Equal(1, ScoreScript.score);
		Assert.Equal("crushS", World.Sfx);
		Assert.True(g.life.Heart3.enabled);
	}

	[Fact]
	public void PowerUps()
	{
		ActivateScript items = null;
		// The power-ups are tested in their own scene, without Round, starting from 2 bombs.
		World.Fresh(() =>
		{
			items = World.Add<ActivateScript>();
			items.Explosion = World.Add<SpriteRenderer>().gameObject;
			items.SlowTime = World.Add<SpriteRenderer>().gameObject;
			items.Explosion.SetActive(false);
			items.SlowTime.SetActive(false);
			items.bombAmount = World.Add<Text>();
			items.slowtimeAmount = World.Add<Text>();
			items.slowDownColor = Color.cyan;
		});
		Host.Frame();
		Color normal = Camera.main.backgroundColor;
		Assert.Equal("2", items.bombAmount.text);
		// A second bomb press and a slow-time press made while the explosion is active use nothing
		// up. The bombs drop to 1 and the slow-times stay at 2.
		items.ActivateBombEffect();
		items.ActivateBombEffect();
		items.ActivateSlowTimeEffect();
		Assert.Equal("1", items.bombAmount.text);
		Assert.Equal(2, PlayerPrefs.GetInt("slowtimes"));
		Assert.True(items.Explosion.activeSelf);
		Assert.Equal("explosionS", World.Sfx);
		// The explosion is off again after 55 frames (1.1 s).
		Host.Frames(55);
		Assert.False(items.Explosion.activeSelf);

		// Slow time uses one charge and tints the camera cyan. The colour is restored once the
		// effect ends within 255 frames.
		items.ActivateSlowTimeEffect();
		Assert.Equal("1", items.slowtimeAmount.text);
		Assert.True(items.SlowTime.activeSelf);
		Assert.Equal(Color.cyan, Camera.main.backgroundColor);
		Host.Frames(255);
		Assert.False(items.SlowTime.activeSelf);
		Assert.Equal(normal, Camera.main.backgroundColor);

		// With no bombs the press only plays a click, and the count stays at 0.
		PlayerPrefs.SetInt("bombs", 0);
		items.ActivateBombEffect();
		Assert.False(items.Explosion.activeSelf);
		Assert.Equal("clickS", World.Sfx);
		Assert.Equal(0, PlayerPrefs.GetInt("bombs"));
	}

	[Fact]
	public void Pause()
	{
		PauseButtonScript pause = null;
		UI_Manager ui = null;
		int loads = 0;
		World.Fresh(() =>
		{
			// The active scene is GameTwo, and reloading it increments loads, so Restart's reload
			// can be counted.
			Host.activeScene = "GameTwo";
			Host.scenes["GameTwo"] = () => loads++;
			pause = World.Add<PauseButtonScript>();
			pause.pauseScreen = World.Child<RawImage>(pause, false);
			ui = World.Add<UI_Manager>();
		});
		Host.Frames(2);
		// Pausing stops time and music, shows the pause screen and picks the pause ad placement.
		pause.Pause();
		Assert.Equal(0, Time.timeScale);
		Assert.True(PauseButtonScript.pause);
		Assert.True(pause.pauseScreen.gameObject.activeSelf);
		Assert.False(World.sound.pmusic.isPlaying);
		Assert.Same(TapjoyAdsScript.pausead, TapjoyAdsScript.p);
		// Time.time must not advance while time is stopped.
		float time = Time.time;
		Host.Frames(10);
		Assert.Equal(time, Time.time);
		pause.Resume();
		Assert.Equal(1, Time.timeScale);
		Assert.False(pause.pauseScreen.gameObject.activeSelf);
		Assert.True(World.sound.pmusic.isPlaying);

		// UI_Manager's own pause and continue also set the time scale and restart the music.
		ui.Pause(pause.pauseScreen.gameObject);
		Assert.Equal(0, Time.timeScale);
		ui.Continue();
		Assert.Equal(1, Time.timeScale);
		Assert.True(World.sound.pmusic.isPlaying);

		// Restart reloads GameTwo exactly once and clears the pause flag. Menu loads the menu with
		// time running.
		pause.Pause();
		pause.Restart();
		Assert.Equal(1, loads);
		Assert.False(PauseButtonScript.pause);
		Assert.False(World.sound.pmusic.isPlaying);
		pause.Pause();
		pause.Menu();
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Assert.Equal(1, Time.timeScale);
	}

	static OldTutorialScript Tutorial(string language)
	{
		OldTutorialScript tutorial = null;
		// The language is stored before the tutorial starts, because it chooses the texts.
		World.Fresh(() =>
		{
			PlayerPrefs.SetString("language", language);
			tutorial = World.Add<OldTutorialScript>();
			tutorial.shootSlider = World.Add<Slider>().gameObject;
			tutorial.levelName = World.Add<Text>().gameObject;
			tutorial.bomb = World.Add<Image>().gameObject;
			tutorial.slowtime = World.Add<Image>().gameObject;
			tutorial.brainAmount = World.Add<Text>().gameObject;
			tutorial.hearts = World.Add<RawImage>().gameObject;
			tutorial.objectPool = World.Add<CreatePrefabsByTime>().gameObject;
			tutorial.backButton = World.Add<Image>();
			tutorial.tutText = World.Add<Text>();
		});
		Host.Frame();
		return tutorial;
	}

	[Fact]
	public void LevelTutorial()
	{
		// The tutorial starts paused, with the hearts and the brain pool hidden.
		OldTutorialScript tutorial = Tutorial("english");
		Assert.Equal(0, Time.timeScale);
		Assert.True(PauseButtonScript.pause);
		Assert.False(tutorial.hearts.activeSelf || tutorial.objectPool.activeSelf);
		tutorial.NextStep();
		Host.Frame();
		Assert.StartsWith("TAP THE SCREEN", tutorial.tutText.text);
		// On step one the back button is faint, with an alpha of 25/255.
		Assert.Equal(25f / 255, tutorial.backButton.color.a, 3);
		// Four more steps reach the hearts step, which hides the shoot slider.
		for (int step = 2; step <= 5; step++)
		{
			tutorial.NextStep();
			Host.Frame();
		}
		Assert.True(tutorial.hearts.activeSelf);
		Assert.False(tutorial.shootSlider.activeSelf);
		Assert.StartsWith("THESE ARE YOUR LIFES", tutorial.tutText.text);
		// Going back one step hides the hearts again and shows the brain counter.
		tutorial.RevertStep();
		Host.Frame();
		Assert.False(tutorial.hearts.activeSelf);
		Assert.True(tutorial.brainAmount.activeSelf);
		// Steps 5 to 9 finish the tutorial. It unpauses, shows the pool and slider, saves
		// "completed" and destroys itself.
		for (int step = 5; step <= 9; step++)
		{
			tutorial.NextStep();
			Host.Frame();
		}
		Assert.Equal(1, Time.timeScale);
		Assert.False(PauseButtonScript.pause);
		Assert.True(tutorial.objectPool.activeSelf && tutorial.shootSlider.activeSelf);
		Assert.Equal("completed", PlayerPrefs.GetString("tutorialThree"));
		Assert.True(tutorial == null);

		// A German tutorial shows German text, including after a step back.
		tutorial = Tutorial("deutsch");
		tutorial.NextStep();
		Host.Frame();
		Assert.StartsWith("KLICKE AUF DEN BILDSCHIRM", tutorial.tutText.text);
		tutorial.RevertStep();
		Host.Frame();
		Assert.StartsWith("KLICKE", tutorial.tutText.text);
	}
}
