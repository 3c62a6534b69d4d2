// Stand-in for the Google Mobile Ads plug-in: a banner that remembers whether it is shown.
namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        public bool shown { get; private set; }
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) { shown = true; }
        public void Show() { shown = true; }
        public void Hide() { shown = false; }
    }
}
