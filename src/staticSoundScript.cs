/*
 * A persistent audio singleton. The first instance copies its inspector sources and clips into
 * statics, survives scene loads and starts the standard music loop, while later copies destroy
 * themselves. Other scripts play sounds through the static methods, which depend on that first
 * Awake having run.
 */
using UnityEngine;

public class staticSoundScript : MonoBehaviour {

    public AudioSource pmusic;
    public AudioSource psfx;
    public static AudioSource music;
    public static AudioSource sfx;

    public AudioClip standardMusicLoop;
    public AudioClip gameMusicLoop;

    public AudioClip clickS;
    public AudioClip crushS;
    public AudioClip explosionS;
    public AudioClip shootS;
    public AudioClip buyS;
    public AudioClip gameoverS;
    public AudioClip winS;
    public AudioClip loselifeS;

    /// <summary>
    /// Static copies of the inspector clips, so the static play methods work without an instance.
    /// </summary>
    static AudioClip STclickS;
    static AudioClip STcrushS;
    static AudioClip STexplosionS;
    static AudioClip STshootS;
    static AudioClip STbuyS;
    static AudioClip STgameoverS;
    static AudioClip STwinS;
    static AudioClip STloselifeS;

    static AudioClip STstandardML;
    static AudioClip STgameML;

    public static staticSoundScript me;

    void Awake ()
    {

        if (me == null)
        {
            me = this;
            DontDestroyOnLoad(this.gameObject);

            SetUp();
        }
        else
        {
            Destroy(this.gameObject);

        }


    }

    void SetUp ()
    {
        music = pmusic;
        sfx = psfx;

        STclickS = clickS;
        STcrushS = crushS;
        STexplosionS = explosionS;
        STshootS = shootS;
        STbuyS = buyS;
        STgameoverS = gameoverS;
        STwinS = winS;
        STloselifeS = loselifeS;
        STstandardML = standardMusicLoop;
        STgameML = gameMusicLoop;

        StartMusic();

    }

   void StartMusic ()
    {
        music.clip = STstandardML;
        music.Play();
    }



    /// <summary>
    /// PlayOneShot on the shared sfx source lets clips overlap without cutting each other off, and
    /// they are scaled by sfx.volume, so a muted SFX setting silences them.
    /// </summary>
    public static void PlayButtonSound ()
    {
        sfx.PlayOneShot(STclickS);
    }

    public static void PlayCrushSound()
    {
        sfx.PlayOneShot(STcrushS);
    }

    public static void PlayExplosionSound()
    {
        sfx.PlayOneShot(STexplosionS);
    }

    public static void PlayShootSound()
    {
        sfx.PlayOneShot(STshootS);
    }

    public static void PlayBuySound()
    {
        sfx.PlayOneShot(STbuyS);
    }

    public static void PlayGameOverSound()
    {
        sfx.PlayOneShot(STgameoverS);
    }

    public static void PlayWinSound()
    {
        sfx.PlayOneShot(STwinS);
    }
    public static void PlayLoseLifeSound()
    {
        sfx.PlayOneShot(STloselifeS);
    }


    /// <summary>
    /// These overwrite the source volume directly; UI_Manager's saved on/off settings are not
    /// updated.
    /// </summary>
    public static void SetMusicVolumeTo (float volume)
    {
        music.volume = volume;
    }

    public static void SetSfxVolumeTo (float volume)
    {
        sfx.volume = volume;
    }

    /// <summary>
    /// Stops the music, switches to the standard loop and plays it from the start.
    /// </summary>
    public static void StandardMusic ()
    {
        music.Stop();
        music.clip = STstandardML;
        music.Play();
    }

    /// <summary>
    /// The same as StandardMusic, but with the game loop.
    /// </summary>
    public static void GameMusic ()
    {
        music.Stop();
        music.clip = STgameML;
        music.Play();
    }


}
