/*
 * Loads one full-screen interstitial through the Google Mobile Ads plugin at Start when the device
 * reports network reachability, and shows it on request. The interstitialShowing flag is set on a
 * successful show and cleared by HideInterstitial, which lets showInterstitial skip repeat calls
 * while an ad is up.
 */
using UnityEngine;

public class AdmobInterstitial : MonoBehaviour {

    static Rect interstitialAdRect = new Rect(0, 0, 0, 0);

    private GoogleMobileAds.Api.AdRequest request;
    private GoogleMobileAds.Api.InterstitialAd interstitial;
    private GoogleMobileAds.Api.AdRequest interstitialRequest;

    private bool InternetConnected;
    private bool interstitialShowing;

    // Use this for initialization
    void Start()
    {
        interstitialAdRect = new Rect(0, 0, Screen.width, Screen.height);
        // Connectivity is read only here, and every later method uses this cached value.
        InternetConnected = InternetStatus();
        RequestInterstitial();
    }

    public void showInterstitial()
    {
        // This is the guarded entry point; ShowInterstitial itself does not check this flag.
        if (!interstitialShowing)
        {
            ShowInterstitial();
        }
    }

    private void RequestInterstitial()
    {
        if (InternetConnected)
        {
            string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/GAME_INTERSTITIAL_AD_UNIT_ID";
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
            // The flag is cleared only when online; offline it was never set, because
            // ShowInterstitial does nothing then.
            interstitialShowing = false;
            interstitial.Destroy();
        }
    }
    public void ShowInterstitial()
    {
        if (InternetConnected)
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                interstitialShowing = true;
            }
        }
    }

    public static bool InternetStatus()
    {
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
