using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the banner, interstitials and rewarded videos. Once everything is bought no banner or
/// interstitial is shown; a rewarded video unlocks InAppPurchases.itemToUnlock.
/// </summary>
public class AdvertisementManager : Singleton<AdvertisementManager>
{
	//ad units, set in the scene
	public string bannerAdUnitId;
	public string interstitialAdUnitId;
	public string rewardedVideoAdUnitId;
	public eBannerAdPosition bannerPosition = eBannerAdPosition.BOTTOM;

	private BannerView bannerView;
	private InterstitialAd interstitialAd;
	private RewardBasedVideoAd rewardedVideo;

	public void ShowBannerAd ()
	{
		if (InAppPurchases.Instance.EverythingUnlocked)
			return;
		if (bannerView == null)
			bannerView = new BannerView (bannerAdUnitId, bannerPosition);
		bannerView.Show ();
	}

	public void HideBannerAd ()
	{
		if (bannerView != null)
			bannerView.Hide ();
	}

	//an interstitial for every loop but INCENTIVIZED, which plays a rewarded video
	public void ShowAd (eAdsLoop adsLoop)
	{
		if (adsLoop == eAdsLoop.INCENTIVIZED)
		{
			if (rewardedVideo == null)
			{
				rewardedVideo = new RewardBasedVideoAd (rewardedVideoAdUnitId);
				rewardedVideo.OnAdRewarded += HandleVideoRewarded;
				rewardedVideo.OnAdFailedToLoad += HandleVideoFailedToLoad;
			}
			rewardedVideo.Show ();
			return;
		}

		if (InAppPurchases.Instance.EverythingUnlocked)
			return;
		if (interstitialAd == null)
			interstitialAd = new InterstitialAd (interstitialAdUnitId);
		interstitialAd.Show ();
	}

	//video watched: unlock the item and tell the screens
	private void HandleVideoRewarded (object sender, Reward reward)
	{
		InAppPurchases.Instance.itemToUnlock.isLocked = false;
		NGUITools.Broadcast ("UpdateUIChanges");
		NGUITools.Broadcast ("RewardUser");
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.CongratzPopup);
	}

	//no video to show
	private void HandleVideoFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		NGUITools.Broadcast ("ToggleSurprizeBoxClicked");
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.TryLaterVideoPopup);
	}
}
