// Stand-in for the Google Mobile Ads plug-in (an ad service, not rebuilt): a banner that prints
// when it is shown or hidden, and an interstitial that is loaded after LoadAd and, when shown,
// prints and closes at once, as a player closing it would; a destroyed one is released.
using System;
using StandIn;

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

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition
	{
		Top
	}

	public class BannerView
	{
		bool shown = true;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request)
		{
		}

		public void Show()
		{
			if (!shown)
				Player.Print("banner shown");
			shown = true;
		}

		public void Hide()
		{
			if (shown)
				Player.Print("banner hidden");
			shown = false;
		}
	}

	public class InterstitialAd
	{
		bool loaded;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId)
		{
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
			if (!loaded)
				return;
			loaded = false;
			Player.Print("interstitial shown");
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Releases the ad: it is no longer loaded and calls no handler.</summary>
		public void Destroy()
		{
			loaded = false;
			OnAdClosed = null;
		}
	}
}
