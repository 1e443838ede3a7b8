using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EverySceneTests
{
	[Fact]
	public void Job01_Sound()
	{
		World.Fresh();
		Assert.True(World.sound.pmusic.isPlaying);
		Assert.Equal("standardMusicLoop", World.sound.pmusic.clip.name);
		staticSoundScript copy = null;
		SceneManager.LoadScene("Menu");
		Host.Build(() => copy = World.Add<staticSoundScript>());
		Assert.True(copy == null);
		Assert.False(World.sound == null);
		staticSoundScript.PlayCrushSound();
		Assert.Equal("crushS", World.Sfx);
		staticSoundScript.GameMusic();
		Assert.Equal("gameMusicLoop", World.sound.pmusic.clip.name);
		staticSoundScript.SetSfxVolumeTo(0.25f);
		Assert.Equal(0.25f, World.sound.psfx.volume);
	}
}
