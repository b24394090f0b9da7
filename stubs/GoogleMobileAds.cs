// Stand-in for the Google Mobile Ads plug-in: no ad network here. LoadAd marks the ad loaded and Show
// spends it, each writing a line that names the ad unit.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdSize { Banner }

    public enum AdPosition { Top }

    public enum Gender { Male }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    // The request's settings go to no network, so none are kept.
    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    // What the banner and the interstitial share.
    public class Ad
    {
        string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        public Ad(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("Ad loaded: " + adUnitId);
            if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            Console.WriteLine("Ad shown: " + adUnitId);
            if (AdOpened != null) AdOpened(this, EventArgs.Empty);
            if (AdClosing != null) AdClosing(this, EventArgs.Empty);
            if (AdClosed != null) AdClosed(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base(adUnitId) { }
    }
}
