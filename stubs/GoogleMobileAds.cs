// Plain stand-in for the Google Mobile Ads plug-in (an ad service, not rebuilt): a load makes an
// ad loaded; showing it prints and raises the plug-in's event; no network and no real ads.
using System;

namespace GoogleMobileAds
{
    public static class GoogleMobileAdsClientFactory
    {
        public static Android.InterstitialClient BuildInterstitialClient() { return new Android.InterstitialClient(); }
        public static Android.RewardBasedVideoAdClient BuildRewardBasedVideoAdClient() { return new Android.RewardBasedVideoAdClient(); }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class Reward : EventArgs
    {
        public string Type = "reward";
        public double Amount = 1;
    }

    public class BannerView
    {
        readonly string adUnitId;
        bool loaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; }
        public void Show() { if (loaded) Console.WriteLine("Banner shown: " + adUnitId); }
        public void Hide() { Console.WriteLine("Banner hidden: " + adUnitId); }
    }
}

namespace GoogleMobileAds.Android
{
    using GoogleMobileAds.Api;

    public class InterstitialClient
    {
        string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void ShowInterstitial()
        {
            if (!loaded) { return; }
            loaded = false;
            Console.WriteLine("Interstitial shown: " + adUnitId);
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }

    public class BannerClient { }

    public class RewardBasedVideoAdClient
    {
        bool loaded;
        public event EventHandler<Reward> OnAdRewarded;

        public void CreateRewardBasedVideoAd() { }
        public void LoadAd(AdRequest request, string adUnitId) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void ShowRewardBasedVideoAd()
        {
            if (!loaded) { return; }
            loaded = false;
            Console.WriteLine("Rewarded video shown");
            if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
        }
    }
}
