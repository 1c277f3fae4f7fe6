namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface defines all events that need to be relayed from the
    /// platform specific clients.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// The method that fires the Ad loaded event.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// The method that fires the Ad failed to load event.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// The method that fires the Ad opened event.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// The method that fires the ad closing event.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// The method that fires the ad closed event.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// The method that fires the ad left application event.
        /// </summary>
        void FireAdLeftApplication();
    }
}
