using TapjoyUnity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EverySceneTests
{
	[Fact]
	public void Sound()
	{
		// Sound and AdsAndCoins call World.Fresh with no builder, so they rely on the objects it
		// sets up itself, such as World.sound and World.ads.
		World.Fresh();
		Assert.True(World.sound.pmusic.isPlaying);
		Assert.Equal("standardMusicLoop", World.sound.pmusic.clip.name);
		// A second sound script is built while the Menu scene loads; the test expects that copy to
		// be removed and the first script, with its music, to survive the load.
		staticSoundScript copy = null;
		SceneManager.LoadScene("Menu");
		Host.Build(() => copy = World.Add<staticSoundScript>());
		// Assert.True with == is used rather than Assert.Null because the stub's == counts a
		// destroyed component as null, while the variable still holds the reference.
		Assert.True(copy == null);
		Assert.False(World.sound == null);
		staticSoundScript.PlayCrushSound();
		Assert.Equal("crushS", World.Sfx);
		staticSoundScript.GameMusic();
		Assert.Equal("gameMusicLoop", World.sound.pmusic.clip.name);
		staticSoundScript.StandardMusic();
		Assert.Equal("standardMusicLoop", World.sound.pmusic.clip.name);
		// Volumes go straight to the two sources: music to pmusic, effects to psfx.
		staticSoundScript.SetMusicVolumeTo(0);
		staticSoundScript.SetSfxVolumeTo(0.25f);
		Assert.Equal(0, World.sound.pmusic.volume);
		Assert.Equal(0.25f, World.sound.psfx.volume);
	}

	[Fact]
	public void AdsAndCoins()
	{
		World.Fresh();
		// The connection appears only after two frames, so it must still be false before
		// Host.Frames(2).
		Assert.False(Tapjoy.IsConnected);
		Host.Frames(2);
		Assert.True(Tapjoy.IsConnected);
		Assert.Equal("myExitAd", TapjoyAdsScript.exitad.name);

		// Requesting the exit ad makes it the current placement p, and no out-of-ads screen
		// follows.
		staticTapjoyAdsHelper.ShowExitAd();
		Host.Frames(2);
		Assert.Same(TapjoyAdsScript.exitad, TapjoyAdsScript.p);
		Assert.False(World.Shown(World.ads.outOfAdsScreen));

		// With the video requested, events for the offer wall and the shop ad must neither show a
		// screen nor count a showing. Only content ready for videoad raises its shown count from 0
		// to 1, and the out-of-ads screen appears two frames later.
		staticTapjoyAdsHelper.ShowVideo();
		TapjoyAdsScript.me.HandlePlacementRequestSuccess(TapjoyAdsScript.offerwall);
		TapjoyAdsScript.me.HandlePlacementRequestFailure(TapjoyAdsScript.shopad, "offline");
		TapjoyAdsScript.me.HandlePlacementContentReady(TapjoyAdsScript.offerwall);
		Assert.False(World.Shown(World.ads.outOfAdsScreen) || World.Shown(World.ads.errorScreen));
		Assert.Equal(0, TapjoyAdsScript.videoad.shown);
		TapjoyAdsScript.me.HandlePlacementContentReady(TapjoyAdsScript.videoad);
		Assert.Equal(1, TapjoyAdsScript.videoad.shown);
		Host.Frames(2);
		Assert.True(World.Shown(World.ads.outOfAdsScreen));

		// The same offline failure, reported for whatever placement is current, shows the error
		// screen only for the offers placement. It stays hidden after ShowExitAd and appears after
		// ShowOffers.
		staticTapjoyAdsHelper.ShowExitAd();
		TapjoyAdsScript.me.HandlePlacementRequestFailure(TapjoyAdsScript.p, "offline");
		Assert.False(World.Shown(World.ads.errorScreen));
		staticTapjoyAdsHelper.ShowOffers();
		TapjoyAdsScript.me.HandlePlacementRequestFailure(TapjoyAdsScript.p, "offline");
		Assert.True(World.Shown(World.ads.errorScreen));

		// Earning 30 coins from a fresh world stores 30 under "coins" and writes "30" to both the
		// coin counter and the earned screen.
		TapjoyAdsScript.me.HandleEarnedCurrency("coins", 30);
		Assert.Equal(30, PlayerPrefs.GetInt("coins"));
		Assert.Equal("30", World.coins.text);
		Assert.Equal("30", World.ads.earnedText.text);
		Assert.True(World.Shown(World.ads.earnedScreen));

		// A change of -5 applied to the 30 earned above leaves 25 in the counter.
		staticTapjoyAdsHelper.OnCoinsChanged(-5);
		Assert.Equal("25", World.coins.text);
		// The not-enough-gems screen is expected to play loselifeS as well.
		staticTapjoyAdsHelper.ShowNEGS();
		Assert.True(World.Shown(World.ads.notEnoughGemsScreen));
		Assert.Equal("loselifeS", World.Sfx);
		staticTapjoyAdsHelper.ShowFreeGemsScreen();
		Assert.True(World.Shown(World.ads.freeGemsScreen));
	}

	static Translator Translated(Component parent, string german, string english, string italian)
	{
		// Adds a Translator as a child of parent, holding one text per language; the test reads
		// the result from the Text on the same object.
		Translator t = World.Child<Translator>(parent);
		t.germanText = german;
		t.englishText = english;
		t.italianText = italian;
		return t;
	}

	static LanguageButton Language(string language, TranslatorParent tp, UI_Manager ui)
	{
		// Each language button gets an Image on its own object, because the test reads its
		// highlight colour from there.
		LanguageButton b = World.Add<Image>().gameObject.AddComponent<LanguageButton>();
		b.thisLanguage = language;
		b.tp = tp;
		b.ui_m = ui;
		return b;
	}

	/// <summary>
	/// Both sound buttons get a Text child, and the tests read their labels from it.
	/// </summary>
	static UI_Manager SoundButtons()
	{
		UI_Manager ui = World.Add<UI_Manager>();
		ui.musicButton = World.Add<Image>().gameObject.AddComponent<Button>();
		ui.sfxButton = World.Add<Image>().gameObject.AddComponent<Button>();
		World.Child<Text>(ui.musicButton);
		World.Child<Text>(ui.sfxButton);
		return ui;
	}

	/// <summary>
	/// Each row gives the device language, the preference expected to be stored for it and the
	/// texts expected on one and two. French has no translator text and falls back to english. The
	/// Italian row expects "Two" because two's Italian text is empty, so an empty translation falls
	/// back to English.
	/// </summary>
	[Theory]
	[InlineData(SystemLanguage.German, "deutsch", "Hallo", "Zwei")]
	[InlineData(SystemLanguage.Italian, "italiano", "Ciao", "Two")]
	[InlineData(SystemLanguage.French, "english", "Hello", "Two")]
	public void Languages(SystemLanguage device, string stored, string first, string second)
	{
		TranslatorParent tp = null;
		Translator one = null, two = null, screen = null;
		LanguageButton english = null, deutsch = null;
		UI_Manager ui = null;
		World.Fresh(() =>
		{
			Host.language = device;
			tp = World.Add<TranslatorParent>();
			one = Translated(tp, "Hallo", "Hello", "Ciao");
			two = Translated(tp, "Zwei", "Two", "");
			// This Translator hangs under the error screen, outside tp, yet the test below still
			// expects it to follow the language change.
			screen = Translated(World.ads.errorScreen, "Fehler", "Error", "Errore");
			ui = SoundButtons();
			english = Language("english", tp, ui);
			deutsch = Language("deutsch", tp, ui);
			Language("italiano", tp, ui);
		});
		Host.Frame();
		Assert.Equal(stored, PlayerPrefs.GetString("language"));
		Assert.Equal(first, one.GetComponent<Text>().text);
		Assert.Equal(second, two.GetComponent<Text>().text);

		// Three presses end on deutsch. The stored preference, the highlight (cyan for the chosen
		// button, white for the others), every translated text and the sound button label all
		// follow the last press.
		deutsch.ChangeLanguage();
		english.ChangeLanguage();
		deutsch.ChangeLanguage();
		Assert.Equal("deutsch", PlayerPrefs.GetString("language"));
		Assert.Equal(Color.cyan, deutsch.GetComponent<Image>().color);
		Assert.Equal(Color.white, english.GetComponent<Image>().color);
		Assert.Equal("Hallo", one.GetComponent<Text>().text);
		Assert.Equal("Fehler", screen.GetComponent<Text>().text);
		Assert.Equal("MUSIK: AN", ui.musicButton.GetComponentInChildren<Text>().text);
	}

	[Fact]
	public void SoundSettings()
	{
		UI_Manager ui = null;
		SoundButtonScript mute = null;
		World.Fresh(() =>
		{
			ui = SoundButtons();
			mute = World.Add<SoundButtonScript>();
			mute.sButton = World.Add<Image>().gameObject.AddComponent<Button>();
			mute.buttonOn = new Sprite("on");
			mute.buttonOff = new Sprite("off");
		});
		Host.Frame();
		Text music = ui.musicButton.GetComponentInChildren<Text>();
		Assert.Equal("MUSIC: ON", music.text);
		// Turning music off stores 0 under "music" (GetInt defaults to 1 here, so a missing key
		// would fail), mutes pmusic, relabels the button and lowers its image alpha to 0.5.
		ui.MusicButton();
		Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
		Assert.Equal(0, World.sound.pmusic.volume);
		Assert.Equal("MUSIC: OFF", music.text);
		Assert.Equal(0.5f, ui.musicButton.image.color.a);
		// Two presses leave the sound effects as they started: volume 1, label SFX: ON and full
		// alpha.
		ui.SfxButton();
		ui.SfxButton();
		Assert.Equal(1, World.sound.psfx.volume);
		Assert.Equal("SFX: ON", ui.sfxButton.GetComponentInChildren<Text>().text);
		Assert.Equal(1f, ui.sfxButton.image.color.a);

		// Each call toggles the global AudioListener volume between 0 and 1 and swaps the button
		// sprite between buttonOff and buttonOn to match.
		mute.Sound();
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("off", mute.sButton.image.sprite.name);
		mute.Sound();
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("on", mute.sButton.image.sprite.name);
	}

	[Fact]
	public void TextSizes()
	{
		AllTextSizesScript all = null;
		Text shown = null, hidden = null;
		TextSizeScript one = null;
		World.Fresh(() =>
		{
			all = World.Add<AllTextSizesScript>();
			all.DivideBy = 20;
			shown = World.Child<Text>(all);
			hidden = World.Child<Text>(all, false);
			one = World.Add<Text>().gameObject.AddComponent<TextSizeScript>();
			one.DivideBy = 40;
		});
		Host.Frame();
		// Font sizes follow the 1080-pixel screen width: 1080 / 20 = 54 and 1080 / 40 = 27. The
		// inactive child keeps Text's default of 14, so inactive texts are expected to be skipped.
		Assert.Equal(54, shown.fontSize);
		Assert.Equal(14, hidden.fontSize);
		Assert.Equal(27, one.GetComponent<Text>().fontSize);
	}

	[Fact]
	public void Layout()
	{
		PositionScript corner = null;
		QuadFitScreen quad = null;
		EndlessBackground still = null, moving = null;
		ColliderSize destroyer = null, side = null;
		CircleScript circle = null;
		RandomValues random = null;
		ParentScript child = null;
		EnvironmentMode tint = null, background = null;
		World.Fresh(() =>
		{
			// The mode preference is set before anything is built, so both EnvironmentMode scripts
			// below see hard.
			PlayerPrefs.SetString("mode", "hard");
			corner = World.Add<SpriteRenderer>().gameObject.AddComponent<PositionScript>();
			corner.Left0Right1 = corner.Down0Up1 = 1;
			corner.AddMyWidthAmount = corner.AddMyHeightAmount = -0.5f;
			quad = World.Add<QuadFitScreen>();
			still = World.Add<SpriteRenderer>().gameObject.AddComponent<EndlessBackground>();
			still.MovingBackground = false;
			moving = World.Add<SpriteRenderer>().gameObject.AddComponent<EndlessBackground>();
			destroyer = World.Add<BoxCollider2D>().gameObject.AddComponent<ColliderSize>();
			destroyer.destroyer = true;
			side = World.Add<BoxCollider2D>().gameObject.AddComponent<ColliderSize>();
			circle = World.Add<SpriteRenderer>().gameObject.AddComponent<CircleScript>();
			random = World.Add<RandomValues>();
			random.minY = 1;
			random.maxY = 2;
			child = World.Add<ParentScript>();
			child.transform.position = new Vector3(1, 1, 0);
			child.parentObject = World.Add<SpriteRenderer>().transform;
			child.parentObject.position = new Vector3(3, 0, 0);
			tint = World.Add<SpriteRenderer>().gameObject.AddComponent<EnvironmentMode>();
			tint.hardColor = Color.red;
			background = World.Add<SpriteRenderer>().gameObject.AddComponent<EnvironmentMode>();
			background.background = true;
			background.hardBackground = new Sprite("hard");
		});
		Host.Frame();
		// The view is 10 units high and 10 × 1080 / 1920 = 5.625 wide, so its top-right corner is
		// (2.8125, 5). The expected position sits 0.5 inside that corner on both axes.
		Assert.Equal(new Vector3(2.3125f, 4.5f, 0), corner.transform.position);
		Assert.Equal(new Vector3(5.625f, 10, 1), quad.transform.localScale);
		Assert.Equal(new Vector3(5.625f, 10, 1), still.transform.localScale);
		// The still background is scaled to the view and then removed, so == reports it as null;
		// the moving one is stretched to twice the height, 20.
		Assert.True(still == null);
		Assert.Equal(new Vector3(5.625f, 20, 1), moving.transform.localScale);
		// The destroyer's collider spans 2 × 1080 = 2160 across and 1 high; the side collider is
		// 22 wide and as tall as the screen, 1920.
		Assert.Equal(new Vector2(2160, 1), destroyer.GetComponent<BoxCollider2D>().size);
		Assert.Equal(new Vector2(22, 1920), side.GetComponent<BoxCollider2D>().size);
		// The circle starts within ±1.75 horizontally. On OnBecameInvisible it is expected at y
		// 5.5, half a unit above the top edge at 5.
		Assert.InRange(circle.transform.position.x, -1.75f, 1.75f);
		circle.gameObject.SendMessage("OnBecameInvisible");
		Assert.Equal(5.5f, circle.transform.position.y, 3);
		Assert.InRange(random.transform.position.y, 1, 2);
		// No frame runs between this move and the check. The child's shift from (1, 1) to (2, 1)
		// must therefore come through the transform hierarchy, whose world position is computed on
		// each read.
		child.parentObject.position = new Vector3(4, 0, 0);
		Assert.Equal(new Vector3(2, 1, 0), child.transform.position);
		Assert.Equal(Color.red, tint.GetComponent<SpriteRenderer>().color);
		Assert.Equal("hard", background.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void Motion()
	{
		Scroll scroll = null;
		RealTurnScript spin = null;
		OldVibrateScript swing = null;
		CannonMoveScript cannon = null;
		MoveButtonScript up = null;
		TurnScript turn = null;
		World.Fresh(() =>
		{
			scroll = World.Add<MeshRenderer>().gameObject.AddComponent<Scroll>();
			spin = World.Add<RealTurnScript>();
			spin.speed = 10;
			swing = World.Add<OldVibrateScript>();
			cannon = World.Add<SpriteRenderer>().gameObject.AddComponent<CannonMoveScript>();
			cannon.startPos0To1 = new Vector2(0, 0.5f);
			cannon.endPos0To1 = new Vector2(1, 0.5f);
			up = World.Add<MoveButtonScript>();
			up.IsMoveUpButton = true;
			up.cms = cannon;
			// The cannon turn speed is a static, so it is set here along with the objects.
			LevelScript.cannonTurnSpeed = 1;
			turn = World.Add<TurnScript>();
			turn.endRotation = new Vector3(0, 0, 90);
		});
		// After 50 frames the checks cover the texture offset, the spin angle, the swing back to x
		// 0 and the cannon at its start. The start is x -2.8125, the left edge of the 5.625-wide
		// view, from startPos0To1.x of 0.
		Host.Frames(50);
		Assert.Equal(new Vector2(0.5f, 0), scroll.GetComponent<Renderer>().material.mainTextureOffset);
		Assert.Equal(220, spin.transform.eulerAngles.z, 1);
		Assert.Equal(0, swing.transform.position.x, 1);
		Assert.Equal(new Vector3(-2.8125f, 0, 0), cannon.transform.position);
		// Holding the up button for 25 frames, releasing it and letting 5 more frames pass is
		// expected to bring the cannon to x 0, the middle of its edge-to-edge path.
		up.gameObject.SendMessage("OnMouseDown");
		Host.Frames(25);
		up.gameObject.SendMessage("OnMouseUp");
		Host.Frames(5);
		Assert.Equal(0, cannon.transform.position.x, 3);
		// With the static pause flag set, five more frames must leave the turn angle unchanged.
		PauseButtonScript.pause = true;
		float angle = turn.transform.eulerAngles.z;
		Host.Frames(5);
		Assert.Equal(angle, turn.transform.eulerAngles.z);
	}
}
