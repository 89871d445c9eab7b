namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for listening to events happening in ad views.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad has been successfully loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        /// <param name="message">The error message.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called just before presenting an overlay that covers the
        /// screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called just before dismissing an overlay, and just before calling
        /// FireAdClosed.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called just after dismissing an overlay.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad leaves the app.
        /// </summary>
        void FireAdLeftApplication();
    }
}
