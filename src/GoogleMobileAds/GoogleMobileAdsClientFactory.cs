/*
 * Creates the banner and interstitial ad clients, always returning the Android implementations and
 * passing the given listener to each.
 */
using GoogleMobileAds.Android;
using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
	/// Factory for creating Google Mobile Ads clients.
	internal class GoogleMobileAdsClientFactory
	{
		internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient
			(IAdListener listener)
		{
			return new AndroidBannerClient(listener);
		}

		internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient
			(IAdListener listener)
		{
			return new AndroidInterstitialClient(listener);
		}
	}
}
