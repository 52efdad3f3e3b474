// Stand-in for the Google Mobile Ads (AdMob) plug-in: a banner that loads at once (or, when a test's own call
// has set Fails, reports the failure on the next frame) and shows unless hidden, and an interstitial that, once
// loaded, is shown and closed at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        internal AdFailedToLoadEventArgs()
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
        bool m_hidden;

        // Stand-in only: set by a test's own call (a banner that fails to load), never by the game or the host.
        public static bool Fails { get; set; }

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
            if (Fails)
            {
                EngineHost.Out.WriteLine("[AdMob] banner failed to load");
                Action failed = null;
                failed = () =>
                {
                    EngineHost.FrameDone -= failed;
                    if (OnAdFailedToLoad != null)
                        OnAdFailedToLoad(this, new AdFailedToLoadEventArgs());
                };
                EngineHost.FrameDone += failed;
                return;
            }
            if (!m_hidden)
                EngineHost.Out.WriteLine("[AdMob] banner shown at " + m_position);
            if (OnAdLoaded != null)
                OnAdLoaded(this, EventArgs.Empty);
        }

        public void Show()
        {
            if (!m_hidden)
                return;
            m_hidden = false;
            EngineHost.Out.WriteLine("[AdMob] banner shown at " + m_position);
        }

        public void Hide()
        {
            m_hidden = true;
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
