using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for google mobile ad interstitials.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates the interstitial ad.
        /// </summary>
        /// <param name="adUnitId">String representing ad unit identifier.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads the interstitial based on the ad request.
        /// </summary>
        /// <param name="request">Ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Checks whether the interstitial has loaded.
        /// </summary>
        /// <returns><c>true</c> if interstitial has loaded, <c>false</c> otherwise.</returns>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial ad if ad has loaded.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Sets the in-app purchase parameters.
        /// </summary>
        /// <param name="androidPublicKey">The Android public key.</param>
        /// <param name="listener">The listener.</param>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
