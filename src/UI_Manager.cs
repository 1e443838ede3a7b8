/*
 * Handles menu and game UI buttons: each action plays the click through staticSoundScript, then
 * loads a scene, toggles a screen or sound setting, or hands off to ShareAndRate,
 * GoogleServicesScript or the Tapjoy helper. Music and SFX on/off states persist in PlayerPrefs
 * under "music" and "sfx" (default 1, on) and are applied to the shared audio sources and button
 * labels in Start. The share and rate prompts use static copies of the screen references so static
 * callers can open them, and Tapjoy events record the player's share and rate choices.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using TapjoyUnity;

public class UI_Manager : MonoBehaviour
{
    /// <summary>
    /// Components on the same GameObject, fetched in Start; Rate, Share and ShowLeaderboard depend
    /// on them.
    /// </summary>
    ShareAndRate sar;
    public Button musicButton;
    public Button sfxButton;
    Text musicText;
    Text sfxText;

    GoogleServicesScript gss;

    /// <summary>
    /// Label prefixes: sfxName is fixed, while musicName, on and off are filled by SetUpStrings.
    /// </summary>
    static string sfxName = "SFX";
    static string musicName;

    static string on;
    static string off;

    public Image shareScreen;
    public Image rateScreen;

    public Image loadingScreen;

    /// <summary>
    /// Static copies of the inspector screens, assigned in Start so ShowQuestionScreen works
    /// without an instance; each UI_Manager that starts overwrites them.
    /// </summary>
    static Image staticShareScreen;
    static Image staticRateScreen;


    void Start()
    {
        sar = GetComponent<ShareAndRate>();
        gss = GetComponent<GoogleServicesScript>();

        // Scenes without sound buttons leave musicButton unset and skip label setup; sfxButton is
        // used whenever musicButton is set.
        if (musicButton != null)
        {
            musicText = musicButton.GetComponentInChildren<Text>();
            sfxText = sfxButton.GetComponentInChildren<Text>();

            SetUpSoundButtons();
        }



        staticShareScreen = shareScreen;
        staticRateScreen = rateScreen;

        //Start Music
        if (!staticSoundScript.music.isPlaying)
        {
            staticSoundScript.music.Play();
        }

    }


    /// <summary>
    /// Chooses labels from the stored "language": "deutsch" and "italiano" have their own, and any
    /// other value, including an unset one, falls back to English.
    /// </summary>
    static void SetUpStrings()
    {
        string language = PlayerPrefs.GetString("language");

        if (language == "deutsch")
        {
            musicName = "MUSIK";
            on = ": AN";
            off = ": AUS";
        }
        else if (language == "italiano")
        {
            musicName = "MUSICA";
            on = ": acceso";
            off = ": spento";
        }
        else
        {
            musicName = "MUSIC";
            on = ": ON";
            off = ": OFF";
        }
    }

    /// <summary>
    /// Rereads the language on each call, so calling it again after the language changes relabels
    /// both buttons.
    /// </summary>
    public void SetUpSoundButtons()
    {
        SetUpStrings();

        // SetUp MusicButton
        SetUpSoundButton("music", musicName, staticSoundScript.music, musicButton, musicText);

        // SetUp SfxButton
        SetUpSoundButton("sfx", sfxName, staticSoundScript.sfx, sfxButton, sfxText);

    }

    /// <summary>
    /// Applies the saved state without changing it. A value of 1 (the default) gives full button
    /// opacity, volume 1 and the on label; any other value gives half opacity, volume 0 and the off
    /// label.
    /// </summary>
    void SetUpSoundButton (string prefsName, string soundName, AudioSource audio, Button button, Text text)
    {
        if (PlayerPrefs.GetInt(prefsName, 1) == 1)
        {
            button.image.SetTransparency(1f);
            audio.volume = 1f;
            text.text = soundName + on;
        }

        else
        {

            button.image.SetTransparency(0.5f);
            audio.volume = 0;
            text.text = soundName + off;
        }
    }

    public void ShowScreen(Image i)
    {
        staticSoundScript.PlayButtonSound();

        i.gameObject.SetActive(true);
    }


    public void HideScreen(Image i)
    {
        staticSoundScript.PlayButtonSound();
        i.gameObject.SetActive(false);
    }

    /// <summary>
    /// Flips the saved state and applies it. The click plays after the change, so turning SFX off
    /// is silent because the sfx volume is already 0, while turning it on is heard.
    /// </summary>
    public void SoundButtonClicked(string prefsName, string soundName, AudioSource audio, Button button, Text text)
    {

        if (PlayerPrefs.GetInt(prefsName, 1) == 1)
        {
            button.image.SetTransparency(0.5f);
            audio.volume = 0;
            PlayerPrefs.SetInt(prefsName, 0);

            text.text = soundName + off;
        }

        else
        {
            button.image.SetTransparency(1f);
            audio.volume = 1f;
            PlayerPrefs.SetInt(prefsName, 1);

            text.text = soundName + on;
        }

        staticSoundScript.PlayButtonSound();
    }


    /// <summary>
    /// Stores the label's current text under "modeName".
    /// </summary>
    public void SetModeName(Text t)
    {
        PlayerPrefs.SetString("modeName", t.text);
    }

    /// <summary>
    /// The loading screen is optional here and is activated before LoadScene is called.
    /// </summary>
    public void Play(string scene)
    {
        staticSoundScript.PlayButtonSound();

        if (loadingScreen != null)
        {
            loadingScreen.gameObject.SetActive(true);
        }
        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// Stores the mode, then loads TutorialTwo while "tutorialTwo" is 0 or unset and GameTwo
    /// otherwise; unlike Play, this needs loadingScreen to be assigned.
    /// </summary>
    public void PlayMode(string mode)
    {
        PlayerPrefs.SetString("mode", mode);
        staticSoundScript.PlayButtonSound();
        loadingScreen.gameObject.SetActive(true);

        string scene = "GameTwo";

        if (PlayerPrefs.GetInt("tutorialTwo", 0) == 0)
        {
            scene = "TutorialTwo";
        }


        SceneManager.LoadScene(scene);
    }

    public void Shop()
    {
        staticSoundScript.PlayButtonSound();
        SceneManager.LoadScene("Shop");
    }

    /// <summary>
    /// Setting DontRateGame makes ShowRateScreen stop asking. The event context is MainMenu in the
    /// Menu scene and GameOver anywhere else.
    /// </summary>
    public void Rate()
    {
        staticSoundScript.PlayButtonSound();
        sar.RateUs();
        PlayerPrefs.SetInt("DontRateGame", 1);

        // Send Analytics event for rating 
        if (SceneManager.GetActiveScene().name == "Menu")
        {
            Tapjoy.TrackEvent(null, "Rating", null, "MainMenu", 0);
        }
        else
        {
            Tapjoy.TrackEvent(null, "Rating", "DidRate", "GameOver", 0);
        }

    }

    public void ShowLeaderboard(int gameNum)
    {
        staticSoundScript.PlayButtonSound();
        gss.PostScore(gameNum);

    }

    public void ShowOffers()
    {
        staticSoundScript.PlayButtonSound();
        staticTapjoyAdsHelper.ShowOffers();
    }

    public void ShowVideo()
    {
        staticSoundScript.PlayButtonSound();
        staticTapjoyAdsHelper.ShowVideo();
    }

    public void Share()
    {
        staticSoundScript.PlayButtonSound();
        sar.OnAndroidTextSharingClick();

        // Send Analytics event for sharing
        if (SceneManager.GetActiveScene().name == "Menu")
        {
            Tapjoy.TrackEvent(null, "Sharing", null, "MainMenu", 0);
        }
        else
        {
            Tapjoy.TrackEvent(null, "Sharing", "DidShare", "GameOver", 0);
        }
    }


    /// <summary>
    /// Resets timeScale because Pause sets it to 0, which would otherwise leave the menu frozen.
    /// </summary>
    public void Menu()
    {
        staticSoundScript.PlayButtonSound();
        Time.timeScale = 1;
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// Pauses the music, shows the given pause screen, freezes time and requests the pause ad as
    /// not user-initiated.
    /// </summary>
    public void Pause(GameObject pauseScreen)
    {
        staticSoundScript.music.Pause();
        staticSoundScript.PlayButtonSound();
        pauseScreen.SetActive(true);
        Time.timeScale = 0;
        staticTapjoyAdsHelper.ShowPauseAd();
    }

    /// <summary>
    /// Restores time and music; it does not hide the pause screen.
    /// </summary>
    public void Continue()
    {
        staticSoundScript.PlayButtonSound();
        Time.timeScale = 1;
        staticSoundScript.music.UnPause();
    }

    public void PlayButtonSound ()
    {
        staticSoundScript.PlayButtonSound();
    }

    public void MusicButton()
    {
        SoundButtonClicked("music", musicName, staticSoundScript.music, musicButton, musicText);
    }

    public void SfxButton ()
    {
        SoundButtonClicked("sfx", sfxName, staticSoundScript.sfx, sfxButton, sfxText);
    }

    public void ShowFreeGemsScreen ()
    {
        staticSoundScript.PlayButtonSound();
        staticTapjoyAdsHelper.ShowFreeGemsScreen();
    }

    /// <summary>
    /// true opens the share prompt and false the rate prompt; either is skipped with a log once its
    /// DontShareGame or DontRateGame flag is nonzero.
    /// </summary>
    public static void ShowQuestionScreen (bool share)
    {
        if (share)
        {
            ShowShareScreen();
        }
        else
        {
            ShowRateScreen();

        }

    }

    static void ShowShareScreen()
    {
        if (PlayerPrefs.GetInt("DontShareGame", 0) == 0)
        {
            staticShareScreen.gameObject.SetActive(true);
        }
        else
        {

            Debug.Log("DontShareGame is true");
        }
    }

    static void ShowRateScreen()
    {
        if (PlayerPrefs.GetInt("DontRateGame", 0) == 0)
        {
            staticRateScreen.gameObject.SetActive(true);
        }
        else
        {
            Debug.Log("DontRateGame is true");
        }
    }

    /// <summary>
    /// The two "don't ask again" handlers set the flags that ShowQuestionScreen checks; the "later"
    /// handlers only track an event, so the prompt can appear again.
    /// </summary>
    public void DontAskAgainShare ()
    {
        staticSoundScript.PlayButtonSound();
        PlayerPrefs.SetInt("DontShareGame", 1);
        Tapjoy.TrackEvent(null, "Sharing", "DontAskAgain", null, 0);
    }

    public void ShareLater()
    {
        Tapjoy.TrackEvent(null, "Sharing", "Later", null, 0);
    }

    public void RateLater ()
    {
        Tapjoy.TrackEvent(null, "Rating", "Later", null, 0);
    }

    public void DontAskAgainRate()
    {
        staticSoundScript.PlayButtonSound();
        PlayerPrefs.SetInt("DontRateGame", 1);
        Tapjoy.TrackEvent(null, "Rating", "DontAskAgain", null, 0);
    }

    /// <summary>
    /// Opens an external store page after the click sound; OpenInstaPage plays no click.
    /// </summary>
    public void MeldarenGames ()
    {
        staticSoundScript.PlayButtonSound();
        Application.OpenURL("http://play.google.com/store/apps/dev?id=0000000000000000000");
    }

    /// <summary>
    /// Marks the GameThree tutorial as not completed before loading GameThree through Play.
    /// </summary>
    public void TutorialThree ()
    {
        PlayerPrefs.SetString("tutorialThree", "notCompleted");
        Play("GameThree");
    }

public void OpenInstaPage ()
    {
        Application.OpenURL("https://www.instagram.com/example_studio/");
    }

}
