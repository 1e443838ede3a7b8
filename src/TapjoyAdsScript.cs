/*
 * Keeps one persistent Tapjoy ad controller: the first instance connects, survives scene loads and
 * creates five placements from inspector names, and later copies destroy themselves.
 * SetUpTapjoyConnection stores the chosen placement in p along with whether the player asked for
 * it, then shows it, requests it or defers it until connection. SDK event handlers, subscribed
 * while enabled, act only on p and use adIsRequested to show it or to raise out-of-ads and error
 * screens through staticTapjoyAdsHelper. Earnings go to that helper, and a dismissal or app resume
 * schedules a balance query and re-requests p.
 */
using UnityEngine;
using TapjoyUnity;

public class TapjoyAdsScript : MonoBehaviour {

    /// <summary>
    /// The placement most recently chosen by SetUpTapjoyConnection; the request, failure and ready
    /// handlers ignore every other placement.
    /// </summary>
    public static TJPlacement p;
    public static TJPlacement offerwall;
    public static TJPlacement videoad;
    public static TJPlacement exitad;
    public static TJPlacement pausead;
    public static TJPlacement shopad;

/// <summary>
/// The single surviving instance, set in Awake; any later instance that finds it set destroys
/// itself.
/// </summary>
public static TapjoyAdsScript me;

   /// <summary>
   /// Placement names passed to CreatePlacement in Awake; set them in the inspector.
   /// </summary>
   public string myOfferWall;
   public string myVideoAd;
   public string myExitAd;
   public string myPauseAd;
   public string myShopAd;
    
    static int myBalance;
    /// <summary>
    /// True only while the current p was requested by the player; non-user requests and placement
    /// close both clear it.
    /// </summary>
    static bool adIsRequested;

    static bool isOfferWall;

    void Awake ()
    {
        // Only the first instance connects and creates placements, so only one copy persists
        // across scenes.
        if (me == null)
        {
            if (!Tapjoy.IsConnected)
            {
                Tapjoy.Connect();
            }

            DontDestroyOnLoad(this.gameObject);
            me = this;
            // Content is not requested here; RequestAllAds runs only from HandleConnectSuccess.
            CreatePlacements();
        }

        else
        {
            Destroy(this.gameObject);
        }


    }

    void CreatePlacements ()
    {
        offerwall = TJPlacement.CreatePlacement(myOfferWall);
        videoad = TJPlacement.CreatePlacement(myVideoAd);
        exitad = TJPlacement.CreatePlacement(myExitAd);
        pausead = TJPlacement.CreatePlacement(myPauseAd);
        shopad = TJPlacement.CreatePlacement(myShopAd);
    }

    /// <summary>
    /// Preloads all five placements; their results arrive through the placement events, where only
    /// p is acted on.
    /// </summary>
    void RequestAllAds ()
    {
        offerwall.RequestContent();
        videoad.RequestContent();
        exitad.RequestContent();
        pausead.RequestContent();
        shopad.RequestContent();
    }

    /// <summary>
    /// With userInitiated true (offerwall and video from the helper), later events may auto-show p
    /// and raise out-of-ads or error screens. With false (exit, shop and pause), p is still shown
    /// immediately if connected and ready, but a pending request or connection ends silently.
    /// </summary>
    public static void SetUpTapjoyConnection (TJPlacement placement, bool userInitiated)
    {
        

        p = placement;

        if (userInitiated)
        {
             adIsRequested = true;
        }
        else
        {
            adIsRequested = false;
        }
      
        // While disconnected, showing is deferred. Connect success requests all placements, and
        // p's content-ready event then shows it if adIsRequested is still set.
        if (!Tapjoy.IsConnected)
        {
            Tapjoy.Connect();
        }
        else
        {
            ShowAds();
        }
    }

    /// <summary>
    /// Shows p at once when its content is cached; otherwise requests it, and
    /// HandlePlacementContentReady shows it later only if adIsRequested is set.
    /// </summary>
    public static void ShowAds ()
    {
        if (p.IsContentReady())
        {
            p.ShowContent();
        }

        else
        {
            p.RequestContent();
        }
    }

    /// <summary>
    /// These wrappers route SDK outcomes to screens held in staticTapjoyAdsHelper's statics, which
    /// that helper assigns in its Start.
    /// </summary>
    static void OutOfAds ()
    {
        staticTapjoyAdsHelper.ShowOutOfAdsScreen();
    }

    static void Error ()
    {
        staticTapjoyAdsHelper.ShowErrorScreen();
    }

    static void YouEarned (string text)
    {
        staticTapjoyAdsHelper.ShowEarnedScreen(text);
    }

    /// <summary>
    /// Each subscription here is paired with a removal in OnDisable, so no handler runs while this
    /// object is disabled.
    /// </summary>
    void OnEnable ()
    {
        Tapjoy.OnGetCurrencyBalanceResponse += HandleGetCurrencyBalanceResponse;
        Tapjoy.OnGetCurrencyBalanceResponseFailure += HandleGetCurrencyBalanceResponseFailure;
        Tapjoy.OnConnectSuccess += HandleConnectSuccess;
        Tapjoy.OnConnectFailure += HandleConnectFailure;
        Tapjoy.OnEarnedCurrency += HandleEarnedCurrency;
        TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
        TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
        TJPlacement.OnContentReady += HandlePlacementContentReady;
        TJPlacement.OnContentShow += HandlePlacementContentShow;
        TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;

        TJPlacement.OnRewardRequest += HandleOnRewardRequest;
    }

    void OnDisable ()
    {
        Tapjoy.OnGetCurrencyBalanceResponse -= HandleGetCurrencyBalanceResponse;
        Tapjoy.OnGetCurrencyBalanceResponseFailure -= HandleGetCurrencyBalanceResponseFailure;
        Tapjoy.OnConnectSuccess -= HandleConnectSuccess;
        Tapjoy.OnConnectFailure -= HandleConnectFailure;
        Tapjoy.OnEarnedCurrency -= HandleEarnedCurrency;
        TJPlacement.OnRequestSuccess -= HandlePlacementRequestSuccess;
        TJPlacement.OnRequestFailure -= HandlePlacementRequestFailure;
        TJPlacement.OnContentReady -= HandlePlacementContentReady;
        TJPlacement.OnContentShow -= HandlePlacementContentShow;
        TJPlacement.OnContentDismiss -= HandlePlacementContentDismiss;

        TJPlacement.OnRewardRequest -= HandleOnRewardRequest;
    }

    // Balance Related
    public void HandleGetCurrencyBalanceResponse(string currencyName, int balance)
    {
    }
    public void HandleGetCurrencyBalanceResponseFailure(string error)
    {
    }

    public void HandlePlacementRequestSuccess(TJPlacement placement)
    {
        if (adIsRequested && placement == p)
        {
            // A successful request can still return no ad. That case is reported only for the
            // placement the player asked for.
            if (!placement.IsContentAvailable())
            {
              OutOfAds();
            }
        }
    }

    public void HandlePlacementRequestFailure(TJPlacement placement, string error)
    {
        // Failures of background preloads and of non-user requests are ignored; only a
        // player-requested p shows the error screen.
        if (adIsRequested && placement == p)
        {
            Error();
        }
    }

    public void HandlePlacementContentReady(TJPlacement placement)
    {
        if (adIsRequested && placement == p)
        {
            // Only p's own ready event shows it; the other placements' content loads in the
            // background.
            p.ShowContent();
        }

    }

    public void HandlePlacementContentShow(TJPlacement placement)
    {
    }

    /// <summary>
    /// A dismissal of any placement, not just p, runs the close sequence.
    /// </summary>
    public void HandlePlacementContentDismiss(TJPlacement placement)
    {
        OnPlacementClosed();
    }

    // Connection Related
    public void HandleConnectSuccess()
    {
        RequestAllAds();
    }
    public void HandleConnectFailure()
    {
        // A failed connection is reported only when the player asked for an ad.
        if (adIsRequested)
        {
            Error();
        }
    }

    /// <summary>
    /// Shows the amount and adds it to the stored coins; currencyName is not used. For example,
    /// earning 50 with 120 stored saves 170.
    /// </summary>
    public void HandleEarnedCurrency(string currencyName, int amount)
    {
        YouEarned(amount.ToString());
        staticTapjoyAdsHelper.OnCoinsChanged(amount);
    }

    /// <summary>
    /// Reward requests are treated as earnings, with itemId passed as the currency name and
    /// quantity as the amount.
    /// </summary>
    private void HandleOnRewardRequest(TJPlacement placement, TJActionRequest request, string itemId, int quantity)
    {
        HandleEarnedCurrency(itemId, quantity);
    }

    void GetBalance()
    {
        Tapjoy.GetCurrencyBalance();
    }

    /// <summary>
    /// Resuming the app (pause false) runs the same close sequence as a dismissal.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            OnPlacementClosed();
        }
    }

    void OnPlacementClosed()
    {
        // 3.5s delay to allow server time to process what the user earned
        Invoke("GetBalance", 3.5f);
        // Cleared so that the re-request below preloads p without showing it again when it becomes
        // ready.
        adIsRequested = false;

        // Request a new placement
        if (p != null)
        {
            p.RequestContent();
        }
    }
}
