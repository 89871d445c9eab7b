namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface representing a finished consumable in-app purcchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product Id.
        /// </summary>
        /// <value>The product Id.</value>
        string ProductId { get; }

        /// <summary>
        /// Marks the transaction as finished.  Only when this method is called is it
        /// safe for the undelying application to call the appropriate methods to consume
        /// the product.
        /// </summary>
        void FinishPurchase();
    }
}
