namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An in-app purchase handler interface.  All in-app purchase handlers must inherit
    /// this interface.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Signals that an in-app purchase has finished.
        /// </summary>
        /// 
        /// <param name="result">A result object that allows the consumable item to be
        /// marked as complete.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Determines if an in-app purchase is valid for the given product.
        /// </summary>
        /// 
        /// <returns><c>true</c> if product purchases are valid.</returns>.
        /// <param name="sku">The product SKU to check.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the Android public key for signature validation.
        /// </summary>
        /// 
        /// <value>The Android public key.</value>
        string AndroidPublicKey { get; }
    }
}
