// Stand-in for AdMob (GoogleMobileAds.Api): LoadAd loads a blank ad; Show raises AdOpened,
// AdClosing and AdClosed in turn and unloads it.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> AdOpened, AdClosing, AdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            Console.WriteLine("InterstitialAd.Show " + adUnitId);
            loaded = false;
            if (AdOpened != null) AdOpened(this, EventArgs.Empty);
            if (AdClosing != null) AdClosing(this, EventArgs.Empty);
            if (AdClosed != null) AdClosed(this, EventArgs.Empty);
        }
    }
}
