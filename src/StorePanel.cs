using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Store with three video-unlock categories and an unlock-everything purchase.
/// </summary>
public class StorePanel : BasePanel
{
	public Texture[] itemsTextures;								//items textures
	public UITexture[] watchVideoButtons;						//watch video buttons
	private List<BaseItem> categoriesList;						//categories list
	public UIButton buyButton;									//buy buytton
	public Texture watchButtonGreyed;							//greyed watch button
	public Texture buyButtonGreyed;								//greyed buy button

	private void Awake ()
	{
		//initialize the categories list
		categoriesList = new List<BaseItem> ();
		//the three categories that start locked, the ones a video unlocks
		foreach (string key in new string[] { "4", "5", "6" })
			categoriesList.Add (GameManager.Instance.categoriesList [key]);
	}

	//Start 
	private void Start ()
	{
		GoogleAnalytics.LogScreenView ("StoreScreen");

		// Buttons are matched to categories by index, so watchVideoButtons needs at least as many
		// entries as categoriesList.
		for (int i = 0; i < categoriesList.Count; i ++) 
		{
			//if item is unlocked
			if (!categoriesList [i].isLocked) 
			{
				//show greyed items
				watchVideoButtons [i].mainTexture = watchButtonGreyed;
				watchVideoButtons[i].transform.GetComponent <UIButton> ().isEnabled = false;
			}
		}

		//if everything is unloeccked
		if (InAppPurchases.Instance.EverythingUnlocked) {
			//disable buttons
			buyButton.isEnabled = false;
			//show disabled buttons
			buyButton.transform.GetComponent <UITexture> ().mainTexture = buyButtonGreyed;
		}
	}

	//watch video one button clicked
	public void OnCategoryOneClicked ()
	{	
		//click sound
		SoundManager.Instance.PlayButtonClickSound ();

		//pop the panel
		GameNavigationController.Instance.PopMenu ();
		// Index 0 is the veggies category; its text and texture come from slot 0 of itemsTextures.
		if (categoriesList[0].isLocked) {
			InAppPurchases.Instance.itemToUnlockText = "Veggies Category";
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures [0];
			InAppPurchases.Instance.itemToUnlock = categoriesList [0];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}

	//watch video two button clicked
	public void OnCategoryTwoClicked ()
	{
		//click sound
		SoundManager.Instance.PlayButtonClickSound ();

		//pop the panel
		GameNavigationController.Instance.PopMenu ();
		// Index 1 is the eggs category.
		if (categoriesList[1].isLocked) {
			InAppPurchases.Instance.itemToUnlockText = "Eggs Category";
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures [1];
			InAppPurchases.Instance.itemToUnlock = categoriesList [1];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}

	//watch video three button clicked
	public void OnCategoryThreeClicked ()
	{
		//click sound
		SoundManager.Instance.PlayButtonClickSound ();

		//pop the panel
		GameNavigationController.Instance.PopMenu ();
		// Index 2 is the bacons category.
		if (categoriesList[2].isLocked) {
			InAppPurchases.Instance.itemToUnlockText = "Bacons Category";
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures [2];
			InAppPurchases.Instance.itemToUnlock = categoriesList [2];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}

	//unlock all 
	public void OnUnlockEverythingClicked ()
	{
		//click sound
		SoundManager.Instance.PlayButtonClickSound ();
		
		//pop the panel
		GameNavigationController.Instance.PopMenu ();

		InAppPurchases.Instance.purchaseEverything ();
	}

	//store close button clicked
	public void OnCloseButtonClicked ()
	{
		//click sound
		SoundManager.Instance.PlayButtonClickSound ();

		//pop the panel
		GameNavigationController.Instance.PopMenu ();
	}

	//restore Button Clicked
	public void OnRestoreButtonClicked ()
	{
	}
}
