// Stand-in for the ad network's Android interstitial client: no ad network is reachable, so every load fails.
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
	internal class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		IAdListener listener;

		public AndroidInterstitialClient(IAdListener listener) { this.listener = listener; }

		public void CreateInterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { listener.FireAdFailedToLoad("No ad network is reachable from this stand-in"); }
		public bool IsLoaded() { return false; }
		public void ShowInterstitial() { }
		public void DestroyInterstitial() { }
	}
}
