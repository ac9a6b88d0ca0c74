/*
 * Popup offering ways to unlock an item. Start shows the label and texture left on InAppPurchases
 * and caps the texture's longer side at 90 units. Its buttons close the popup and then show an
 * incentivized ad, push the store, or call purchaseEverything. Cancel also clears
 * onUnlockCharacterClicked and broadcasts ToggleSurprizeBoxClicked.
 */
using UnityEngine;

public class WatchVideoPopup : BasePanel 
{
	public UITexture itemToUnlockTexture;
	public UILabel itemToUnloclText;

	// Use this for initialization
	void Start () 
	{
		itemToUnlockTexture.mainTexture = InAppPurchases.Instance.itemToUnlockTexture;
		itemToUnloclText.text = InAppPurchases.Instance.itemToUnlockText;

		itemToUnlockTexture.MakePixelPerfect ();

		// Fits the longer side to 90 while keeping the aspect ratio. A 120x60 texture takes the
		// width branch and becomes 90 by 45. A square one also takes the width branch, and sides
		// of 90 or less keep their pixel-perfect size.
		if (InAppPurchases.Instance.itemToUnlockTexture.height > InAppPurchases.Instance.itemToUnlockTexture.width) 
		{
			//make height 90
			if (InAppPurchases.Instance.itemToUnlockTexture.height > 90)
			{
				itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				itemToUnlockTexture.height = 90;
			}
		}
		else
		{
			//make width 90
			if (InAppPurchases.Instance.itemToUnlockTexture.width > 90)
			{
				itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				itemToUnlockTexture.width = 90;
			}
		}
	}

	public void OnWatchVideoButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
	}

	public void OnStoreButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.Store);
	}

	public void OnUnlockEverythingClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();

		GameNavigationController.Instance.PopMenu ();
		InAppPurchases.Instance.purchaseEverything ();
	}

	public void OnCancelButtonClicked()
	{
		if (GameManager.Instance.onUnlockCharacterClicked)
			GameManager.Instance.onUnlockCharacterClicked = false;
		
		SoundManager.Instance.PlayButtonClickSound ();
		// NGUITools.Broadcast sends this message to the active objects in the scene, so any
		// listener can react to the cancel.
		NGUITools.Broadcast("ToggleSurprizeBoxClicked");
		GameNavigationController.Instance.PopMenu ();
	}
}
