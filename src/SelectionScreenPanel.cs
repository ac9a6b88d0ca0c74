using UnityEngine;

/// <summary>
/// Fruit selection screen: locked fruits open the video popup, unlocked ones start the cutting
/// screen.
/// </summary>
public class SelectionScreenPanel : BasePanel 
{
	public GameObject selectionGrid;								//the selection character selection grid
	public GameObject[] fruitsInGrids;								//the grid of fruit 
	private BaseItem itemsToUnlock;									//item to unlock if stuck on this panel
	public GameObject arrowPanel;									//arrow gesture panel

	//Start
	private void Start()
	{
		GoogleAnalytics.LogScreenView ("Selection Screen");
		InitializeFruitsArray ();
	}

	//method to initialize fruit array items so that items can be unlocked
	public void InitializeFruitsArray ()
	{
		//initialize the grid index
		int i = 0;
		// Relies on the dictionary key order matching the order of fruitsInGrids; the counter
		// pairs them by position.
		foreach (string s in GameManager.Instance.fruitsDictionary.Keys) 
		{
			//if the item at the dictionary index is not locked
			if(!GameManager.Instance.fruitsDictionary[s].isLocked)
			{
				//turn off the lock icon for that item
				fruitsInGrids[i].transform.GetChild (1).gameObject.SetActive(false);
			}
			i++;
		}
	}

	//on character selection, let the user know the character has been selected and taste switch the panel
	public void OnCharacterSelection(GameObject characterName)
	{
		//unlocking fruits code
		itemsToUnlock = GameManager.Instance.fruitsDictionary[characterName.name];
		// The grid object's name must be a fruits dictionary key, and for unlocked fruits it must
		// also parse as an int.
		if (GameManager.Instance.fruitsDictionary[characterName.name].isLocked) 
		{
			//unlock item using in app purchase
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
			InAppPurchases.Instance.itemToUnlockTexture = characterName.gameObject.transform.GetChild(0).gameObject.GetComponent<UITexture>().mainTexture;
			
			//push watch video popup on the screen, which will allow user to unlock this item
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
		} 
		//if the item is unlocked, continue playing
		else 
		{
			//start emitting the stars
			EmitShineParticles.Instance.EmitTheParticles ();
			
			GameManager.Instance.fruitNumber = int.Parse (characterName.name);
			arrowPanel.SetActive(false);
			
			// The 1.5 second delay lets the star particles play before the cutting screen is
			// pushed.
			Invoke ("SwitchPanel", 1.5f);
		}
	}

	//update codes on in app purchase result
	private void UpdateUIChanges ()
	{
		InitializeFruitsArray ();

		//start emitting the stars
		EmitShineParticles.Instance.EmitTheParticles ();
	}

	//showAd if came from main menu instead of level selection
	private void ShowAd ()
	{
		AdvertisementManager.Instance.ShowAd (eAdsLoop.MAINMENU);
	}

	//switch panel
	public void SwitchPanel ()
	{
		//push cutting screen on the screen
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.CuttingScreen);
	}

	//activate the center on child component of the grid
	public void ActiveCenterOnChild ()
	{
		selectionGrid.GetComponent <UICenterOnChild> ().enabled = true;
	}
}
