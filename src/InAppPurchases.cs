using UnityEngine;

/// <summary>
/// Holds the item that a video or purchase is about to unlock, and buys "unlock everything" from
/// the store.
/// </summary>
public class InAppPurchases : Singleton<InAppPurchases>
{
	public BaseItem itemToUnlock;								//item the next video unlocks
	public string itemToUnlockText;								//its name, shown by the popups
	public Texture itemToUnlockTexture;							//its picture, shown by the popups
	public string unlockEverythingProductId = "unlock_everything";	//store product that unlocks everything

	//true once everything has been bought
	public bool EverythingUnlocked
	{
		get { return PlayerPrefs.GetInt ("EverythingUnlocked", 0) == 1; }
	}

	//buy everything; a paid answer is handled on a later frame, after the screen that asked has closed;
	//an unpaid purchase changes nothing
	public void purchaseEverything ()
	{
		if (BillingStore.Purchase (unlockEverythingProductId))
			Invoke ("UnlockEverything", 0f);
	}

	private void UnlockEverything ()
	{
		GameManager.Instance.UnlockAllItems ();
		PlayerPrefs.SetInt ("EverythingUnlocked", 1);
		PlayerPrefs.Save ();
		//ads off
		AdvertisementManager.Instance.HideBannerAd ();

		SoundManager.Instance.PlayIAPSucessSound ();
		NGUITools.Broadcast ("UpdateUIChanges");
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.StoreCongratzPopup);
	}
}
