// Stand-in for Google's mobile-ads plug-in (GoogleMobileAds.Api), not its code: no ad service is
// reached; a requested ad loads at once, a shown interstitial closes at once, and showing or
// removing one prints a line.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Engine.Log("ads initialised for " + appId);
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    /// <summary>What a banner and an interstitial share: the unit id, the events and loading.</summary>
    public abstract class AdBase
    {
        protected readonly string unitId;
        protected bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        protected AdBase(string adUnitId) { unitId = adUnitId; }

        public virtual void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        protected void OpenAndClose()
        {
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class InterstitialAd : AdBase
    {
        public InterstitialAd(string adUnitId) : base(adUnitId) { }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Engine.Log("ad: interstitial " + unitId + " shown");
            OpenAndClose();
        }

        public void Destroy() => Engine.Log("ad: interstitial " + unitId + " removed");
    }

    public class BannerView : AdBase
    {
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId) { this.position = position; }

        public override void LoadAd(AdRequest request)
        {
            base.LoadAd(request);
            Engine.Log("ad: banner " + unitId + " shown at " + position);
        }

        public void Destroy() => Engine.Log("ad: banner " + unitId + " removed");
    }
}
