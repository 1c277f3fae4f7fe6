using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface defines what is available to a platform
    /// specific interstitial client.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// The method is used to create the interstitial ad instance.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// The method is used to load an ad into the interstitial instance.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// The method is used to determine whether or not an interstitial
        /// has been successfully loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// The method is used to display the interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// The method is used to clean up the interstitial ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
