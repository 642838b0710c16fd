// Stand-in for the Google Mobile Ads plug-in (an ad service): an ad fills as soon as it is
// loaded, and showing one prints a line and raises its opening and closed events.
using System;
using UnityEngine;

namespace GoogleMobileAds { }

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            Debug.Log("Ad: interstitial " + adUnitId + " shown");
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("Ad: banner " + adUnitId + " shown");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }
    }
}
