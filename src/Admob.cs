/*
 * Shows ads in one of two modes, chosen once in Start from the device's network reachability.
 * Online, it builds a top banner and loads an interstitial through the Google Mobile Ads plugin,
 * and the public Show and Hide methods drive them later. Offline, it picks one of four inspector
 * textures at random, with a matching store link, and displayAd draws it as a tappable banner.
 * Every public method checks the same InternetConnected flag, so the mode cannot change after
 * Start.
 */
using UnityEngine;


public class Admob : MonoBehaviour {

    /// <summary>
    /// Screen-space rectangle that displayAd uses for both drawing and the click area; it stays
    /// zero-size until Start sizes it.
    /// </summary>
    static Rect BannerAdRect = new Rect(0, 0, 0, 0);
    static Rect interstitialAdRect = new Rect(0, 0, 0, 0);

    private GoogleMobileAds.Api.BannerView bannerView;
    private GoogleMobileAds.Api.AdRequest request;
    private GoogleMobileAds.Api.InterstitialAd interstitial;
    private GoogleMobileAds.Api.AdRequest interstitialRequest;

    private Texture2D LocadisplayAd;
    public Texture2D LocalAdA;
    public Texture2D LocalAdB;
    public Texture2D LocalAdC;
    public Texture2D LocalAdD;

    private string LocaAdDisplayLink = string.Empty;
    private string LocaAdLinkA1 = "market://details?id=gunship.assault.free";
    private string LocaAdLinkA2 = "https://play.google.com/store/apps/details?id=id=gunship.assault.free";
    private string LocaAdLinkB1 = "market://details?id=cheeky.monkey.free";
    private string LocaAdLinkB2 = "https://play.google.com/store/apps/details?id=id=cheeky.monkey.free";
    private string LocaAdLinkC1 = "market://details?id=solo.hero.trial";
    private string LocaAdLinkC2 = "https://play.google.com/store/apps/details?id=id=solo.hero.trial";
    private string LocaAdLinkD1 = "market://details?id=com.Raldatia.AlliedAirAttack2";
    private string LocaAdLinkD2 = "https://play.google.com/store/apps/details?id=com.Raldatia.AlliedAirAttack2";
    
    private bool InternetConnected;
    private bool adOpened;

    /// <summary>
    /// Must run inside an OnGUI pass, since Unity's GUI calls are only valid there. Online it draws
    /// nothing, because the plugin banner covers that case.
    /// </summary>
    public void displayAd()
    {
        if (!InternetConnected)
        {
            GUI.DrawTexture(BannerAdRect, LocadisplayAd);
            // RepeatButton reports true on every frame the button is held, so adOpened stops one
            // press from opening the link many times. Nothing here resets it, so the link opens at
            // most once per component lifetime.
            if (GUI.RepeatButton(BannerAdRect, string.Empty))
            {
                if (adOpened == false)
                {
                    Application.OpenURL(LocaAdDisplayLink);
                    adOpened = true;
                }
            }
        }
    }

    private void loadRandomAd()
    {
        // The integer overload excludes the upper bound, so AdNo is 1 to 4 and one of the four
        // branches always runs.
        int AdNo = Random.Range(1, 5);
        if (AdNo == 1)
        {
            LocadisplayAd = LocalAdA;
            LocaAdDisplayLink = LocaAdLinkA2;
            LocaAdDisplayLink = LocaAdLinkA1;
        }

        else if (AdNo == 2)
        {
            LocadisplayAd = LocalAdB;
            LocaAdDisplayLink = LocaAdLinkB2;
            LocaAdDisplayLink = LocaAdLinkB1;
        }

        else if (AdNo == 3)
        {
            LocadisplayAd = LocalAdC;
            LocaAdDisplayLink = LocaAdLinkC2;
            LocaAdDisplayLink = LocaAdLinkC1;
        }

        else if (AdNo == 4)
        {
            LocadisplayAd = LocalAdD;
            LocaAdDisplayLink = LocaAdLinkD2;
            LocaAdDisplayLink = LocaAdLinkD1;
        }

    }
    // Use this for initialization
    void Start()
    {
        interstitialAdRect = new Rect(0, 0, Screen.width, Screen.height);
        // Integer screen maths centre a half-width strip in the top eighth of the screen: on
        // 1280x720 this gives x 320, width 640 and height 90.
        BannerAdRect = new Rect(Screen.width / 4, 0, Screen.width - Screen.width / 2, Screen.height / 8);
        adOpened = false;
        // Reachability is sampled only here, and it must be set before the two request calls,
        // which both branch on it.
        InternetConnected = InternetStatus();
        RequestBanner();
        RequestInterstitial();
    }

    private void RequestBanner()
    {
        if (InternetConnected)
        {
            string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
            // Create a 320x50 banner at the top of the screen.
            bannerView = new GoogleMobileAds.Api.BannerView(adUnitId, GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Top);
            // Create an empty ad request.
            request = new GoogleMobileAds.Api.AdRequest.Builder()
                .Build();
            // Load the banner with the request.
            bannerView.LoadAd(request);
            bannerView.Show();
        }
        else
        {
            loadRandomAd();
        }
    }

    public void HideBanner()
    {
        if (InternetConnected)
        {
            bannerView.Destroy();
        }
    }
    public void ShowBanner()
    {
        if (InternetConnected)
        {
        // Builds a new BannerView and request each time, so it pairs with HideBanner, which
        // destroys the previous one.
        RequestBanner();
        }
    }

    /// <summary>
    /// Called from Start; when offline interstitial stays null and every guarded call does nothing.
    /// </summary>
    private void RequestInterstitial()
    {
        if (InternetConnected)
        {
            string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";
            // Create an interstitial.
            interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);
            // Create an empty ad request.
            interstitialRequest = new GoogleMobileAds.Api.AdRequest.Builder()
                .Build();// Load the interstitial with the request.
            interstitial.LoadAd(interstitialRequest);
        }

    }
    public void HideInterstitial()
    {
        if (InternetConnected)
        {
            interstitial.Destroy();
        }
    }
   public void ShowInterstitial()
    {
       if (InternetConnected)
       {
           // If the ad has not finished loading, the call does nothing and there is no retry.
           if (interstitial.IsLoaded())
           {
               interstitial.Show();
           }
       }
    }

   public static bool InternetStatus()
    {
        // Any reachability other than NotReachable, whether carrier data or a local network,
        // counts as connected. It reflects the network type, not a working route to the ad
        // servers.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            return true;         
        }
        else
        {
            return false;
        }
    }
}
