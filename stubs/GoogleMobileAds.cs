// A plain stand-in for Google Mobile Ads (AdMob), an ad service that can't be had here: only what AdsController
// calls. An ad with an ad unit id loads at once; nothing is fetched or drawn, and no targeting is kept.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static string AppId;

        public static void Initialize(string appId) => AppId = appId;
    }

    public enum Gender { Male }

    public enum AdSize { Banner }

    public enum AdPosition { Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";
        public List<string> Keywords = new List<string>();

        public class Builder
        {
            private readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId) => this;
            public Builder AddKeyword(string keyword) { request.Keywords.Add(keyword); return this; }
            public Builder SetGender(Gender gender) => this;
            public Builder SetBirthday(DateTime birthday) => this;
            public Builder TagForChildDirectedTreatment(bool tag) => this;
            public Builder AddExtra(string key, string value) => this;
            public AdRequest Build() => request;
        }
    }

    // The banner's and the interstitial's part: every ad made, the newest last, stays readable.
    public abstract class Ad
    {
        public static readonly List<Ad> Made = new List<Ad>();
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public readonly string AdUnitId;
        public AdRequest Request;
        public bool Loaded, Shown, Destroyed;

        protected Ad(string adUnitId)
        {
            AdUnitId = adUnitId;
            Made.Add(this);
        }

        public void LoadAd(AdRequest request)
        {
            Request = request;
            if (string.IsNullOrEmpty(AdUnitId))
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
                return;
            }
            Loaded = true;
            Shown = this is BannerView; // a loaded banner shows itself
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() { Destroyed = true; Shown = false; }

        // The viewer opens the ad, then closes it.
        protected void Open()
        {
            Shown = true;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId) { }

        public void Show() => Shown = true;
        public void Hide() => Shown = false;
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base(adUnitId) { }

        public bool IsLoaded() => Loaded;

        public void Show()
        {
            if (Loaded) Open();
        }
    }
}
