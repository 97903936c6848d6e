// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api, GoogleMobileAds.Common): no ad
// service is reached; an interstitial is loaded by LoadAd and used up by Show or Destroy, a banner
// is printed when shown and when destroyed.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            UnityEngine.Engine.Print("Ads: interstitial " + adUnitId + " shown");
            loaded = false;
        }

        public void Destroy()
        {
            UnityEngine.Engine.Print("Ads: interstitial " + adUnitId + " destroyed");
            loaded = false;
        }
    }

    public enum AdSize
    {
        Banner
    }

    public enum AdPosition
    {
        Bottom
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize size;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            UnityEngine.Engine.Print("Ads: banner " + adUnitId + " (" + size + ") shown at " + position);
        }

        public void Destroy()
        {
            UnityEngine.Engine.Print("Ads: banner " + adUnitId + " destroyed");
        }
    }
}

namespace GoogleMobileAds.Common
{
}
