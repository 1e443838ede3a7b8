/*
 * Tests tap-mode play by building each scene with World.Fresh, stepping frames with Host and
 * sending engine messages straight to components. World.Fresh restores every static field to its
 * first value, so ScoreScript.score and CollectorScript.gameOver start over in each test.
 * Collector builds the score and game-over objects that the first two tests share. Each test
 * checks state after a tap, a trigger or a counted number of frames, so the frame counts decide
 * which step of a timed sequence is seen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TapModeTests
{
	/// <summary>
	/// The game-over screen is an inactive child, so a test can tell when game over turns it on. A
	/// ScoreScript with its YouWinParent is built beside the collector.
	/// </summary>
	static CollectorScript Collector()
	{
		World.Add<Text>().gameObject.AddComponent<ScoreScript>().YouWinParent = World.Add<RawImage>();
		CollectorScript collector = World.Add<CollectorScript>();
		collector.goScreen = World.Child<Image>(collector, false).gameObject;
		collector.newHighscore = World.Add<Image>().gameObject;
		// Both fields share one Text, so a test reads whichever of the two was written last.
		collector.scoreText = collector.highscoreText = World.Add<Text>();
		return collector;
	}

	[Fact]
	public void TapBrains()
	{
		BrainCreatorScript bcs = null;
		CollectorScript collector = null;
		xScript x = null;
		World.Fresh(() =>
		{
			bcs = MenuTests.Brains(false);
			bcs.gm.slowmotion.SetActive(true);
			bcs.gm.bigbrains.SetActive(true);
			collector = Collector();
			x = World.Add<xScript>();
		});
		// Two frames let the spawner make its brain. Single() fails if there are zero brains or
		// more than one.
		Host.Frames(2);
		BrainScriptOne brain = Object.FindObjectsOfType<BrainScriptOne>().Single();
		Assert.Equal(new Vector2(0, -1.5f), brain.rb.velocity);
		Assert.Equal(Color.cyan, brain.sr.color);
		Assert.Equal(1.6f, brain.transform.localScale.x, 3);
		brain.gameObject.SendMessage("OnMouseDown");
		// The second tap does not score again: the score is still 1 afterwards.
		brain.gameObject.SendMessage("OnMouseDown");
		Assert.Equal("crushed", brain.sr.sprite.name);
		Assert.Equal("crushS", World.Sfx);
		Assert.Equal(1, ScoreScript.score);
		Host.Frames(30);
		Assert.False(brain.gameObject.activeSelf);

		// After 55 frames in all, the same object is active again with the "brain" sprite, so the
		// spawner reuses it rather than making a new one.
		Host.Frames(25);
		Assert.True(brain.gameObject.activeSelf);
		Assert.Equal("brain", brain.sr.sprite.name);
		x.gameObject.SendMessage("OnTriggerEnter2D", brain.GetComponent<Collider2D>());
		Assert.True(x.hitBrain);
		Assert.Equal(2, ScoreScript.score);
		Host.Frames(50);
		Assert.True(brain.gameObject.activeSelf);
		// Send makes a fresh BoxCollider2D tagged "explosion" and passes it as the trigger's other
		// collider.
		World.Send(brain, "OnTriggerEnter2D", "explosion");
		Assert.Equal(3, ScoreScript.score);

		Host.Frames(50);
		World.Send(brain, "OnTriggerEnter2D", "gameover");
		Assert.True(CollectorScript.gameOver);
		Assert.True(collector.goScreen.activeSelf);
		// The score is 3 here: one from the tap, one from the x hit and one from the explosion.
		Assert.Equal("3", collector.scoreText.text);
		Assert.Equal("gameoverS", World.Sfx);

		// A brain first spawned under a bomb is reused later and crushed by the next explosion.
		World.Fresh(() =>
		{
			bcs = MenuTests.Brains(false);
			bcs.gm.bomb.SetActive(true);
			Collector();
		});
		Host.Frames(2);
		brain = Object.FindObjectsOfType<BrainScriptOne>().Single();
		// The score is already 1 after the spawn under the bomb, before any explosion.
		Assert.Equal(1, ScoreScript.score);
		bcs.gm.bomb.SetActive(false);
		Host.Frames(55);
		Assert.True(brain.gameObject.activeSelf);
		World.Send(brain, "OnTriggerEnter2D", "explosion");
		Assert.Equal(2, ScoreScript.score);
	}

	/// <summary>
	/// Builds a tappable object whose explosion child starts inactive. The sprite named "crushed"
	/// lets a test see that a crush happened.
	/// </summary>
	static OnClickScript Tapped(bool bomb)
	{
		OnClickScript o = World.Add<SpriteRenderer>().gameObject.AddComponent<OnClickScript>();
		o.gameObject.AddComponent<MeshRenderer>();
		o.gameObject.AddComponent<Rigidbody2D>();
		o.gameObject.AddComponent<CircleCollider2D>();
		o.isBomb = bomb;
		o.image = new Sprite("crushed");
		o.explosion = World.Child<SpriteRenderer>(o, false).gameObject;
		return o;
	}

	[Fact]
	public void OnClickScript_ATappedBombEndsTheGame_AnythingElseIsCrushed()
	{
		OnClickScript bomb = null, other = null;
		CollectorScript collector = null;
		World.Fresh(() =>
		{
			bomb = Tapped(true);
			other = Tapped(false);
			collector = Collector();
		});
		Host.Frame();
		Color normal = Camera.main.backgroundColor;
		other.gameObject.SendMessage("OnMouseDown");
		Assert.Equal("crushed", other.GetComponent<SpriteRenderer>().sprite.name);
		// Crushing removes the Rigidbody2D, so the object stops moving.
		Assert.Null(other.GetComponent<Rigidbody2D>());
		bomb.gameObject.SendMessage("OnMouseDown");
		Assert.Equal(Color.red, Camera.main.backgroundColor);
		Assert.True(bomb.explosion.activeSelf);
		Assert.False(bomb.GetComponent<MeshRenderer>().enabled);
		Assert.True(CollectorScript.gameOver);
		// The game-over screen is not shown right away. Only after the 51 frames below is it
		// shown, once both objects are destroyed (Unity's == null) and the background color is
		// back to normal.
		Assert.False(collector.goScreen.activeSelf);
		Host.Frames(51);
		Assert.True(other == null && bomb == null);
		Assert.Equal(normal, Camera.main.backgroundColor);
		Assert.True(collector.goScreen.activeSelf);
	}

	[Theory]
	[InlineData("english", "easy")]
	[InlineData("deutsch", "leicht")]
	public void Tutorial(string language, string modeName)
	{
		TutorialScript tutorial = null;
		World.Fresh(() =>
		{
			PlayerPrefs.SetString("language", language);
			tutorial = World.Add<Image>().gameObject.AddComponent<TutorialScript>();
			// There are six step texts, and only the first starts active.
			tutorial.allTexts = Enumerable.Range(0, 6).Select(i => World.Child<Text>(tutorial, i == 0)).ToArray();
			tutorial.brains = World.Child<SpriteRenderer>(tutorial, false).gameObject;
			tutorial.cb = World.Add<Slider>().gameObject.AddComponent<ComboBar>();
			// With maxValue at 100, a value() of 100 means the combo bar is full.
			tutorial.cb.GetComponent<Slider>().maxValue = 100;
			tutorial.cb.tutorial = true;
			tutorial.cb.ps = World.Add<Rigidbody2D>().gameObject.AddComponent<ProjectileScript>();
			tutorial.cb.ps.gameObject.AddComponent<SpriteRenderer>();
			tutorial.cb.ps.cs = World.Add<ComboScript>();
			tutorial.cb.ps.cs.cb = tutorial.cb;
		});
		Host.Frame();
		Text[] texts = tutorial.allTexts;
		tutorial.OnPointerDown();
		tutorial.OnPointerUp();
		Assert.True(texts[1].gameObject.activeSelf && !texts[0].gameObject.activeSelf);
		tutorial.OnPointerDown();
		tutorial.OnPointerDown();
		Assert.True(tutorial.brains.activeSelf);
		Assert.True(texts[3].gameObject.activeSelf && !texts[2].gameObject.activeSelf);
		Assert.Equal(100, tutorial.cb.value());
		tutorial.OnPointerDown();
		tutorial.OnPointerUp();
		// Five crushes are not enough, and the sixth sets the alpha to 0.5.
		for (int i = 0; i < 5; i++)
			tutorial.CrushedBrain();
		Assert.NotEqual(0.5f, tutorial.GetComponent<Image>().color.a);
		tutorial.CrushedBrain();
		Assert.True(texts[3].gameObject.activeSelf);
		Assert.Equal(0.5f, tutorial.GetComponent<Image>().color.a);
		tutorial.OnPointerDown();
		Assert.True(texts[4].gameObject.activeSelf && !texts[3].gameObject.activeSelf);
		// The last tap saves the tutorial flag and mode, then loads GameTwo. The mode name follows
		// the language.
		tutorial.OnPointerDown();
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialTwo"));
		Assert.Equal("easy", PlayerPrefs.GetString("mode"));
		Assert.Equal(modeName, PlayerPrefs.GetString("modeName"));
		Assert.Equal("GameTwo", SceneManager.GetActiveScene().name);
	}
}
