using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface defines what is available to a platform
    /// specific banner client.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// The method is used to create the banner instance.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// The method is used to load an ad into the banner view.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// The Method is used to start displaying the banner view.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// The Method is used to stop displaying the banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// The Method is used to destroy the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
