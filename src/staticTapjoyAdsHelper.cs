/*
 * Bridges the UI screens and the Tapjoy controller. Start copies the inspector screens into
 * statics, loads the stored coin count, collects every Translator below it, including inactive
 * ones, and applies the saved language. The static Show methods pick a TapjoyAdsScript placement,
 * marking offerwall and video as player-requested and exit, shop and pause as not. TapjoyAdsScript
 * calls back into the static screen methods and OnCoinsChanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class staticTapjoyAdsHelper : MonoBehaviour {

    public Image errorScreen;
    public Image earnedScreen;
    public Image notEnoughGemsScreen;
    public Image outOfAdsScreen;
    public Image freeGemsScreen;

    /// <summary>
    /// Static copies so TapjoyAdsScript's static callbacks can open screens; each helper that
    /// starts overwrites them.
    /// </summary>
    static Image errorS;
    static Image earnedS;
    static Image notEnoughGemsS;
    static Image outOfAdsS;
    static Image freeGemsS;

    public Text earnedText;
    /// <summary>
    /// A cache of the stored "coins"; OnCoinsChanged rereads PlayerPrefs before adding, so changes
    /// made elsewhere are kept.
    /// </summary>
    static int coins;
    public static Text gemT;
    public static Text earnedT;

    static Translator[] allTs;

    void Start () {

        MakeThemStatic();

        coins = PlayerPrefs.GetInt("coins", 0);

        // includeInactive is true, so translators on hidden screens are collected too.
        allTs = GetComponentsInChildren<Translator>(true);

        SetLanguage();


    }

    void MakeThemStatic ()
    {
        earnedT = earnedText;
        errorS = errorScreen;
        earnedS = earnedScreen;
        notEnoughGemsS = notEnoughGemsScreen;
        outOfAdsS = outOfAdsScreen;
        freeGemsS = freeGemsScreen;
    }

    public static void ShowOffers()
    {
        TapjoyAdsScript.SetUpTapjoyConnection(TapjoyAdsScript.offerwall, true);
    }

    public static void ShowVideo()
    {
        TapjoyAdsScript.SetUpTapjoyConnection(TapjoyAdsScript.videoad, true);
    }

    public static void ShowExitAd()
    {
        TapjoyAdsScript.SetUpTapjoyConnection(TapjoyAdsScript.exitad, false);
    }

    public static void ShowShopAd ()
    {
        TapjoyAdsScript.SetUpTapjoyConnection(TapjoyAdsScript.shopad, false);
    }
    public static void ShowPauseAd()
    {
        TapjoyAdsScript.SetUpTapjoyConnection(TapjoyAdsScript.pausead, false);
    }

    /// <summary>
    /// Adds value to the saved total and displays it; for example, a stored 120 plus 50 saves and
    /// shows 170, and a negative value subtracts.
    /// </summary>
    public static void OnCoinsChanged (int value)
    {
        coins = PlayerPrefs.GetInt("coins", 0);
        coins += value;
        PlayerPrefs.SetInt("coins", coins);

        gemT.text = coins.ToString();
    }

    public static void UpdateCoinText ()
    {
        gemT.text = PlayerPrefs.GetInt("coins", 0).ToString();
    }

    /// <summary>
    /// Plays the lose-life sound and opens the not-enough-gems screen.
    /// </summary>
    public static void ShowNEGS()
    {
        staticSoundScript.PlayLoseLifeSound();
        notEnoughGemsS.gameObject.SetActive(true);
    }

    public static void ShowOutOfAdsScreen ()
    {
        outOfAdsS.gameObject.SetActive(true);
    }

    public static void ShowErrorScreen ()
    {
        errorS.gameObject.SetActive(true);
    }

    public static void ShowEarnedScreen (string text)
    {
        earnedT.text = text;
        earnedS.gameObject.SetActive(true);
    }

    public static void ShowFreeGemsScreen()
    {
        freeGemsS.gameObject.SetActive(true);
    }


    /// <summary>
    /// Button wrappers play the click before calling the static versions.
    /// </summary>
    public void ButtonVideo ()
    {
        staticSoundScript.PlayButtonSound();
        ShowVideo();
    }

    public void ButtonOffers()
    {
        staticSoundScript.PlayButtonSound();
        ShowOffers();
    }

    public void ButtonFreeGems ()
    {
        staticSoundScript.PlayButtonSound();
        ShowFreeGemsScreen();
    }

    public void HideScreen (Image i)
    {
        staticSoundScript.PlayButtonSound();
        i.gameObject.SetActive(false);
    }


    /// <summary>
    /// Applies the stored language to every Translator in allTs, which is only filled in Start, so
    /// a helper must have started first.
    /// </summary>
    public static void SetLanguage()
    {
       string language = PlayerPrefs.GetString("language");

        foreach (Translator t in allTs)
        {
            t.SetLanguage(language);
        }


    }


}
