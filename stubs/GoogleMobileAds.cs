// A plain stand-in for the Google Mobile Ads SDK, which can't be had here: only what src/ calls. Its
// ad network fills every request at once and prints a line where a real ad would show or be destroyed.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public enum AdSize { Banner }

    public enum AdPosition { Bottom }

    public class InterstitialAd
    {
        string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;

        public void Show()
        {
            Console.WriteLine("interstitial shown: " + adUnitId);
            loaded = false;
        }

        public void Destroy() => Console.WriteLine("ad destroyed: " + adUnitId);
    }

    public class BannerView
    {
        string adUnitId, line;

        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; line = "banner loaded: " + adUnitId + " " + size + " " + position; }

        public void LoadAd(AdRequest request) => Console.WriteLine(line);
        public void Destroy() => Console.WriteLine("ad destroyed: " + adUnitId);
    }
}
