namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Ad listener interface: Implement this interface to be notified of ad events.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is finished loading.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Executes when the ad failed to be loaded.
        /// </summary>
        /// <param name="message">Message.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad opens an overlay that covers the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad is about to close its overlay.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when an ad closes an overlay that it opened.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad is about to make the user leave the application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
