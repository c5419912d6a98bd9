// Stand-in for the mobile ad service: the ad classes that the game's ad script uses. Loading always
// succeeds and showing only logs; no ad is fetched. Not the real plugin.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// LoadAd makes the ad loaded and raises OnAdLoaded; Show on a loaded ad logs it, raises
    /// OnAdOpening then OnAdClosed, and leaves it no longer loaded. Destroy logs it and unloads it.
    /// </summary>
    public abstract class StandInAd
    {
        readonly string kind;
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        protected StandInAd(string kind)
        {
            this.kind = kind;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public virtual void Show()
        {
            if (loaded)
            {
                Debug.Log(kind + " ad shows");
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                OnAdClosed?.Invoke(this, EventArgs.Empty);
                loaded = false;
            }
        }

        public void Destroy()
        {
            Debug.Log(kind + " ad destroyed");
            loaded = false;
        }
    }

    public class BannerView : StandInAd
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("Banner")
        {
        }

        public override void Show()
        {
            Debug.Log("Banner ad shows");
        }

        public void Hide()
        {
            Debug.Log("Banner ad hidden");
        }
    }

    public class InterstitialAd : StandInAd
    {
        public InterstitialAd(string adUnitId) : base("Interstitial")
        {
        }
    }

    public class NativeExpressAdView : StandInAd
    {
        public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) : base("Native express")
        {
        }
    }

    public class RewardBasedVideoAd : StandInAd
    {
        RewardBasedVideoAd() : base("Rewarded video")
        {
        }

        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            LoadAd(request);
        }
    }
}
