// Stand-in for the Google Mobile Ads (AdMob) plug-in: a banner that loads at once and an interstitial
// that, once loaded, is shown and closed at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        AdFailedToLoadEventArgs()
        {
        }
    }

    public enum AdPosition
    {
        Top
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();

        AdSize()
        {
        }
    }

    public class AdRequest
    {
        AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        readonly AdPosition m_position;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            m_position = position;
        }

        public void LoadAd(AdRequest request)
        {
            EngineHost.Out.WriteLine("[AdMob] banner shown at " + m_position);
            if (OnAdLoaded != null)
                OnAdLoaded(this, EventArgs.Empty);
        }

        public void Hide()
        {
            EngineHost.Out.WriteLine("[AdMob] banner hidden");
        }
    }

    public class InterstitialAd
    {
        bool m_loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            m_loaded = true;
        }

        public bool IsLoaded()
        {
            return m_loaded;
        }

        public void Show()
        {
            if (!m_loaded)
                return;
            m_loaded = false;
            EngineHost.Out.WriteLine("[AdMob] interstitial shown and closed");
            if (OnAdClosed != null)
                OnAdClosed(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            m_loaded = false;
        }
    }
}
