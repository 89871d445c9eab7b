using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// An in-app purchase listener.  Implementations of this interface connect
    /// consumable in-app products to the in-app graphical user interface that the
    /// publisher has provided.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Mirrors IInAppPurchaseHandler's two methods under Fire-prefixed names. The Android key
        /// is passed separately to SetInAppPurchaseParams.
        /// </summary>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        bool FireIsValidPurchase(string sku);
    }
}
