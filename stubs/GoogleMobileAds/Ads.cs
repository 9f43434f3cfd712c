// Stand-in for Google's mobile ads SDK: no ad server is called; the ads are lines on standard output.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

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

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("[ad] a banner shows at the " + position.ToString().ToLower());
        }

        public void Destroy()
        {
            Console.WriteLine("[ad] the banner is removed");
        }
    }

    /// <summary>
    /// A full-screen ad. Loading finishes one step later, as a real load does; the player closes
    /// the ad as soon as it shows.
    /// </summary>
    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("[ad] a full-screen ad is loading");
            Engine.NextStep.Add(() => OnAdLoaded?.Invoke(this, EventArgs.Empty));
        }

        public void Show()
        {
            Console.WriteLine("[ad] a full-screen ad shows, and the player closes it");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            Console.WriteLine("[ad] the full-screen ad is destroyed");
        }
    }
}
