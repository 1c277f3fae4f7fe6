// Stand-in for the ad network's Android banner client: no ad network is reachable, so every load fails and nothing is shown.
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
	internal class AndroidBannerClient : IGoogleMobileAdsBannerClient
	{
		IAdListener listener;

		public AndroidBannerClient(IAdListener listener) { this.listener = listener; }

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { }
		public void LoadAd(AdRequest request) { listener.FireAdFailedToLoad("No ad network is reachable from this stand-in"); }
		public void ShowBannerView() { }
		public void HideBannerView() { }
		public void DestroyBannerView() { }
	}
}
