// Stand-in for the mobile ads plugin (not its code): the GoogleMobileAds.Api types that the game's
// scripts use. No ad service is reached. A load succeeds at once and raises OnAdLoaded; Show raises
// OnAdOpening (for a rewarded video OnAdStarted and OnAdRewarded too), then OnAdClosed, and leaves
// nothing loaded until the next LoadAd. MobileAds.Initialize only records the app id.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>The app ids given to Initialize, in order.</summary>
        public static readonly List<string> Initialized = new List<string>();
        public static void Initialize(string appId) => Initialized.Add(appId);
    }

    public class AdRequest
    {
        private AdRequest() { }
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class InterstitialAd
    {
        private bool cargado;
        public string AdUnitId { get; }
        /// <summary>How many times this ad was shown.</summary>
        public int Shown { get; private set; }
        private bool destruido;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>Every interstitial made, in order, so a host can see what was requested.</summary>
        public static readonly List<InterstitialAd> Created = new List<InterstitialAd>();

        public InterstitialAd(string adUnitId) { AdUnitId = adUnitId; Created.Add(this); }

        public void LoadAd(AdRequest request)
        {
            cargado = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }
        public bool IsLoaded() => cargado && !destruido;
        public void Show()
        {
            if (!IsLoaded()) return;
            cargado = false;
            Shown++;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
        public void Destroy() { destruido = true; cargado = false; }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();
        /// <summary>Host side: a new instance, with no handlers, for a new run.</summary>
        public static void Reset() => Instance = new RewardBasedVideoAd();

        private bool cargado;
        public int Shown { get; private set; }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            cargado = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }
        public bool IsLoaded() => cargado;
        public void Show()
        {
            if (!cargado) return;
            cargado = false;
            Shown++;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
