/*
 * Forwards loading, showing and the loaded check to one platform client, which the constructor
 * makes for the given ad unit, and turns the client's callbacks into events whose sender is this
 * ad. Every event starts with an empty delegate, so raising one needs no null check even when
 * nobody has subscribed.
 */
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interstitial ad. The platform client comes from GoogleMobileAdsClientFactory and reports
    /// its events back through IAdListener, which are raised here as the public events.
    /// </summary>
    public class InterstitialAd : IAdListener
    {
        private IGoogleMobileAdsInterstitialClient client;

        public event EventHandler<EventArgs> AdLoaded = delegate {};
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad = delegate {};
        public event EventHandler<EventArgs> AdOpened = delegate {};
        public event EventHandler<EventArgs> AdClosing = delegate {};
        public event EventHandler<EventArgs> AdClosed = delegate {};
        public event EventHandler<EventArgs> AdLeftApplication = delegate {};

        public InterstitialAd(string adUnitId)
        {
            // The factory receives this object as the client's listener, so every callback the
            // client makes lands in the Fire methods below.
            client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        public bool IsLoaded()
        {
            return client.IsLoaded();
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public void Show()
        {
            client.ShowInterstitial();
        }

        /// <summary>
        /// The Fire methods are explicit interface members, so code holding an InterstitialAd
        /// cannot raise its events; only calls through IAdListener can.
        /// </summary>
        void IAdListener.FireAdLoaded()
        {
            AdLoaded(this, EventArgs.Empty);
        }

        void IAdListener.FireAdFailedToLoad(string message)
        {
            // The failure text reaches subscribers only as the Message of the event arguments.
            AdFailedToLoad(this, new AdFailedToLoadEventArgs() { Message = message });
        }

        void IAdListener.FireAdOpened()
        {
            AdOpened(this, EventArgs.Empty);
        }

        void IAdListener.FireAdClosing()
        {
            AdClosing(this, EventArgs.Empty);
        }

        void IAdListener.FireAdClosed()
        {
            AdClosed(this, EventArgs.Empty);
        }

        void IAdListener.FireAdLeftApplication()
        {
            AdLeftApplication(this, EventArgs.Empty);
        }
    }
}
