/*
 * Exercises the main menu's buttons, its share and rate prompts, leaderboard reports, the exit
 * dialog, developer settings and labels, and the tap-mode brain spawner. Each test builds its
 * objects inside World.Fresh and runs a frame so they start. It then checks the scene name, opened
 * address, started intent, tracked events, Social scores or PlayerPrefs that the host records.
 */
using System;
using daldenor;
using TapjoyUnity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	static UI_Manager Menu()
	{
		// The loading, share and rate screens start hidden so the prompt logic can be seen showing
		// them.
		UI_Manager ui = null;
		World.Fresh(() =>
		{
			Host.activeScene = "Menu";
			ui = World.Add<UI_Manager>();
			ui.gameObject.AddComponent<ShareAndRate>();
			ui.gameObject.AddComponent<GoogleServicesScript>();
			ui.loadingScreen = World.Child<Image>(ui, false);
			ui.shareScreen = World.Child<Image>(ui, false);
			ui.rateScreen = World.Child<Image>(ui, false);
		});
		Host.Frame();
		return ui;
	}

	static string Loaded(Action press)
	{
		// The active scene is reset to Menu before each press, so the returned name reflects only
		// that press's load.
		Host.activeScene = "Menu";
		press();
		return SceneManager.GetActiveScene().name;
	}

	[Fact]
	public void Navigation()
	{
		UI_Manager ui = Menu();
		// With tutorialTwo unset, choosing a mode stores it and opens the tutorial. Once
		// tutorialTwo is set, the same button goes straight to GameTwo.
		Assert.Equal("TutorialTwo", Loaded(() => ui.PlayMode("hard")));
		Assert.Equal("hard", PlayerPrefs.GetString("mode"));
		PlayerPrefs.SetInt("tutorialTwo", 1);
		Assert.Equal("GameTwo", Loaded(() => ui.PlayMode("easy")));
		Text name = World.Add<Text>();
		name.text = "EASY";
		ui.SetModeName(name);
		Assert.Equal("EASY", PlayerPrefs.GetString("modeName"));
		Assert.Equal("GameThree", Loaded(() => ui.Play("GameThree")));
		Assert.Equal("Shop", Loaded(ui.Shop));
		// Starting the level tutorial loads GameThree and marks tutorialThree "notCompleted".
		Assert.Equal("GameThree", Loaded(ui.TutorialThree));
		Assert.Equal("notCompleted", PlayerPrefs.GetString("tutorialThree"));
		// Returning to the menu must restore a stopped time scale.
		Time.timeScale = 0;
		Assert.Equal("Menu", Loaded(ui.Menu));
		Assert.Equal(1, Time.timeScale);

		CommonButtonScript buttons = World.Add<CommonButtonScript>();
		Assert.Equal("ItemShop", Loaded(buttons.ItemShop));
		Assert.Equal("CannonUpgradeShop", Loaded(buttons.CannonUpgradeShop));
		Assert.Equal("Game", Loaded(buttons.Play));
		Assert.Equal("Menu", Loaded(buttons.Restart));
		Assert.Equal("clickS", World.Sfx);
		Assert.Equal("Shop", Loaded(() => World.Add<LoadScenes>().LoadScene("Shop")));
	}

	[Fact]
	public void RateAndShare()
	{
		UI_Manager ui = Menu();
		ui.Rate();
		// Rating opens the store page for the app's identifier and tracks a rating event.
		Assert.Equal("market://details?id=" + Application.identifier, Host.openedUrl);
		Assert.Equal("/Rating//MainMenu/0", Tapjoy.trackedEvents[^1]);
		ui.Share();
		// Sharing starts a plain-text send intent that carries the app identifier, and it tracks a
		// sharing event.
		AndroidJavaObject intent = (AndroidJavaObject)Host.startedIntent;
		Assert.Equal("android.intent.action.SEND", intent.values["Action"]);
		Assert.Equal("text/plain", intent.values["Type"]);
		Assert.Contains(Application.identifier, (string)intent.values["android.intent.extra.TEXT"]);
		Assert.Equal("/Sharing//MainMenu/0", Tapjoy.trackedEvents[^1]);
		ui.ShareLater();
		Assert.Equal("/Sharing/Later//0", Tapjoy.trackedEvents[^1]);

		// The share prompt appears until DontAskAgainShare is called. After that the same request
		// shows nothing.
		UI_Manager.ShowQuestionScreen(true);
		Assert.True(World.Shown(ui.shareScreen));
		ui.HideScreen(ui.shareScreen);
		ui.DontAskAgainShare();
		UI_Manager.ShowQuestionScreen(true);
		Assert.False(World.Shown(ui.shareScreen));
		UI_Manager.ShowQuestionScreen(false);
		Assert.False(World.Shown(ui.rateScreen));
		ui.ShowScreen(ui.rateScreen);
		Assert.True(World.Shown(ui.rateScreen));
	}

	[Fact]
	public void Leaderboards()
	{
		UI_Manager ui = Menu();
		PlayerPrefs.SetInt("easyhighscore", 42);
		PlayerPrefs.SetInt("hardhighscore", 7);
		// Showing leaderboard 1 signs in, reports only the easy highscore and shows the board.
		// Board 2 reports the hard score.
		ui.ShowLeaderboard(1);
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(42, Social.scores[GPGSIDs.leaderboard_easy]);
		Assert.False(Social.scores.ContainsKey(GPGSIDs.leaderboard_hard));
		Assert.True(Social.leaderboardShown);
		ui.ShowLeaderboard(2);
		Assert.Equal(7, Social.scores[GPGSIDs.leaderboard_hard]);

		GameCenterScript center = null;
		// GameCenterScript reports, to one board, the highscore of the mode stored in PlayerPrefs,
		// which is easy until "mode" is set to hard.
		World.Fresh(() => center = World.Add<GameCenterScript>());
		PlayerPrefs.SetInt("easyhighscore", 23);
		PlayerPrefs.SetInt("hardhighscore", 61);
		Host.Frame();
		center.ReportScoreToLeaderboard();
		Assert.Equal(23, Social.scores["com.sytedor.daldenor.leaderboard1"]);
		PlayerPrefs.SetString("mode", "hard");
		center.ReportScoreToLeaderboard();
		Assert.Equal(61, Social.scores["com.sytedor.daldenor.leaderboard1"]);
	}

	[Fact]
	public void Pages()
	{
		UI_Manager ui = Menu();
		ui.MeldarenGames();
		Assert.StartsWith("http://play.google.com/store/apps/dev?id=", Host.openedUrl);
		ui.OpenInstaPage();
		Assert.StartsWith("https://www.instagram.com/", Host.openedUrl);
	}

	[Fact]
	public void Exit()
	{
		ExitScript exit = null;
		World.Fresh(() =>
		{
			exit = World.Add<ExitScript>();
			exit.exitScreen = World.Child<Image>(exit, false).gameObject;
		});
		// The exit screen stays hidden until Escape. Escape then shows it and picks the exit ad
		// placement without the out-of-ads screen.
		Host.Frames(3);
		Assert.False(exit.exitScreen.activeSelf);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(exit.exitScreen.activeSelf);
		Assert.Same(TapjoyAdsScript.exitad, TapjoyAdsScript.p);
		Host.Frame();
		Assert.False(World.Shown(World.ads.outOfAdsScreen));
		exit.Exit();
		Assert.True(Host.quit);
	}

	[Fact]
	public void DeveloperSettings()
	{
		DeveloperSettingsScript dev = null;
		World.Fresh(() =>
		{
			dev = World.Add<DeveloperSettingsScript>();
			dev.CoinInput = World.Add<InputField>();
			dev.LevelInput = World.Add<InputField>();
		});
		Host.Frame();
		// Ending an edit stores the typed number. Text that is not a number throws
		// FormatException.
		dev.CoinInput.onEndEdit.Invoke("500");
		dev.LevelInput.onEndEdit.Invoke("7");
		Assert.Throws<FormatException>(() => dev.CoinInput.onEndEdit.Invoke("lots"));
		Assert.Equal(500, PlayerPrefs.GetInt("coins"));
		Assert.Equal(7, PlayerPrefs.GetInt("level"));
		PlayerPrefs.SetInt("bombs", 4);
		// ResetAll sets the level to 1 and clears bombs and slow-times, but keeps the coins.
		dev.ResetAll();
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(0, PlayerPrefs.GetInt("bombs", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("slowtimes", -1));
		Assert.Equal(500, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void Labels()
	{
		LevelNameScript mode = null, level = null;
		World.Fresh(() =>
		{
			PlayerPrefs.SetString("modeName", "HARD");
			mode = World.Add<Text>().gameObject.AddComponent<LevelNameScript>();
			level = World.Add<Text>().gameObject.AddComponent<LevelNameScript>();
			level.levelMode = true;
		});
		Host.Frame();
		Assert.Equal("HARD", mode.GetComponent<Text>().text);
		// The mode label copies modeName. The level label shows "level" followed by the level, 1
		// when none is stored.
		Assert.Equal("level1", level.GetComponent<Text>().text);
	}

	/// <summary>A tap-mode brain spawner with its pool, its power-ups off.</summary>
	public static BrainCreatorScript Brains(bool menuBrain)
	{
		// The spawner clones the brain prefab through SimpleObjectPool. The power-up objects start
		// hidden, and a 1 s spawn time makes spawns predictable.
		BrainCreatorScript bcs = World.Add<BrainCreatorScript>();
		bcs.gm = World.Add<GameManager>();
		bcs.gm.bomb = World.Child<SpriteRenderer>(bcs.gm, false).gameObject;
		bcs.gm.slowmotion = World.Child<SpriteRenderer>(bcs.gm, false).gameObject;
		bcs.gm.bigbrains = World.Child<SpriteRenderer>(bcs.gm, false).gameObject;
		bcs.sop = World.Add<SimpleObjectPool>();
		BrainScriptOne brain = World.Prefab<BrainScriptOne>("brain");
		brain.sr = brain.gameObject.AddComponent<SpriteRenderer>();
		brain.rb = brain.gameObject.AddComponent<Rigidbody2D>();
		brain.gameObject.AddComponent<BoxCollider2D>();
		brain.normalSprite = new Sprite("brain");
		brain.crushedSprite = new Sprite("crushed");
		brain.startScale = new Vector3(0.8f, 0.8f, 1);
		brain.menuBrain = menuBrain;
		bcs.sop.prefab = brain.gameObject;
		bcs.minSpawnTime = bcs.maxSpawnTime = 1;
		return bcs;
	}

	[Fact]
	public void MenuBrains()
	{
		BrainCreatorScript bcs = null;
		World.Fresh(() => bcs = Brains(true));
		CollectorScript.gameOver = true;
		Host.Frame();
		BrainScriptOne brain = UnityEngine.Object.FindObjectsOfType<BrainScriptOne>()[0];
		// A menu brain spawns at 5.5 and falls 0.6 in 10 frames.
		Assert.Equal(5.5f, brain.transform.position.y, 3);
		Host.Frames(10);
		Assert.Equal(4.9f, brain.transform.position.y, 3);
		// Tapping a menu brain does not crush it: the sprite stays "brain".
		brain.gameObject.SendMessage("OnMouseDown");
		Assert.Equal("brain", brain.sr.sprite.name);
		// A "gameover" contact returns the brain to the pool, and it comes back within 50 frames.
		World.Send(brain, "OnTriggerEnter2D", "gameover");
		Assert.False(brain.gameObject.activeSelf);
		Host.Frames(50);
		Assert.True(brain.gameObject.activeSelf);
	}
}
