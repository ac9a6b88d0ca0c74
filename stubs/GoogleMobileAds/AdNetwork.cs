// Stand-in for the ad network: banners and interstitials only log, a rewarded video pays its reward at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		private string adUnitId;
		private eBannerAdPosition position;

		public BannerView (string adUnitId, eBannerAdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void Show ()
		{
			Debug.Log ("Banner shown: " + adUnitId + " at " + position);
		}

		public void Hide ()
		{
			Debug.Log ("Banner hidden: " + adUnitId);
		}
	}

	public class InterstitialAd
	{
		private string adUnitId;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void Show ()
		{
			Debug.Log ("Interstitial shown: " + adUnitId);
		}
	}

	public class RewardBasedVideoAd
	{
		private static bool videoLoaded = true;

		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		private string adUnitId;

		public RewardBasedVideoAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		// Test-only: false takes the video away, so Show reports that none is loaded; true gives it back.
		public static void SetVideoLoadedForTests (bool loaded)
		{
			videoLoaded = loaded;
		}

		// Plays the loaded video to its end: the reward of this ad unit, then it closes.
		public void Show ()
		{
			if (!videoLoaded)
			{
				Debug.Log ("Rewarded video not loaded: " + adUnitId);
				if (OnAdFailedToLoad != null)
					OnAdFailedToLoad (this, new AdFailedToLoadEventArgs { Message = "No video loaded for " + adUnitId });
				return;
			}
			Debug.Log ("Rewarded video shown: " + adUnitId);
			if (OnAdRewarded != null)
				OnAdRewarded (this, new Reward { Type = adUnitId });
			Debug.Log ("Rewarded video closed: " + adUnitId);
		}
	}
}
