/*
 * Runs the dress-up screen: players put shoes, shirts, shorts and caps on a character and leave
 * for another game. On Start it marks locked items in each category view and records whether any
 * game is still locked. Picking an unlocked item loads its texture from Resources by the button's
 * name. Picking a locked one fills the InAppPurchases unlock fields and pushes the watch-video
 * popup. Lock state is read only in Start, so the overlays and gamelocked reflect that moment. A
 * blink loop runs on timers, and the Next button appears after ten seconds.
 */
using UnityEngine;

public class DressUp : BasePanel {

	/// <summary>
	/// Holds the most recently chosen item's dictionary entry; it is shared by every select handler
	/// and onPlayAgain.
	/// </summary>
	BaseItem itemsToUnlock;

	// Views of the Dress Up
	public GameObject[]     views;
	public GameObject       viewsBg;
	public GameObject       eyesOpen;
	public GameObject       eyesClose;

	// Dressup  items
	public UITexture 		shoe;
	public UITexture 		shirts;
	public UITexture 		shorts;
	public UITexture 		hair;

	// to be enabled disabled on next button
	public GameObject[] 	objsTobeOn;
	public GameObject[] 	objsTobeOff;

	// Other game after Dressing
	public Texture2D[] 		games;

	public GameObject gameLock;
	/// <summary>
	/// True when Start found a locked game; it picks between going to game selection and offering
	/// an unlock.
	/// </summary>
	bool gamelocked;
	/// <summary>
	/// Position, in gamesDictionary key order, of the first locked game.
	/// </summary>
	int lockedIndex;

	public GameObject nextButton;

	public GameObject firstItem;


	void Start () {
		SoundManager.Instance.PlayDressupBackgroundSound();
		// Closes the eyes every 5 seconds; each blink reopens them 0.3 seconds later.
		InvokeRepeating("eyeClosed",5,5);
		Invoke("activeNextButton", 10);
		UpdateUIChanges();
	}

	void UpdateUIChanges()
	{
		// Each view's first child holds the item buttons. Every button is named by its dictionary
		// key, and its first child is the lock overlay.
		foreach(GameObject obj in views)
		{
			Transform children  = obj.transform.GetChild(0);
			for(int i = 0 ; i< children.childCount;i++)
			{
				// Buttons named 0 are the remove-item buttons; they have no dictionary entry and
				// are skipped.
				if(obj.name == "CapView" && children.GetChild(i).name != "0")
				{
					// Indexing by the button name throws KeyNotFoundException if a button has no
					// matching entry.
					if(!(GameManager.Instance.hairDictionary[children.GetChild(i).name].isLocked))
					{
						children.GetChild(i).GetChild(0).gameObject.SetActive(false);
					}
					else
					{
							children.GetChild(i).GetChild(0).gameObject.SetActive(true);
					}
				}
				if(obj.name == "ShoeView" && children.GetChild(i).name != "0")
				{
					if(!(GameManager.Instance.shoesDictionary[children.GetChild(i).name].isLocked))
					{
						children.GetChild(i).GetChild(0).gameObject.SetActive(false);
					}
					else
					{
						children.GetChild(i).GetChild(0).gameObject.SetActive(true);
					}
				}
				if(obj.name == "ShirtsView" && children.GetChild(i).name != "0")
				{
					if(!(GameManager.Instance.shirtsDictionary[children.GetChild(i).name].isLocked))
					{
						children.GetChild(i).GetChild(0).gameObject.SetActive(false);
					}
					else
					{
						children.GetChild(i).GetChild(0).gameObject.SetActive(true);
					}
				}
				if(obj.name == "ShortsView" && children.GetChild(i).name != "0")
				{
					if(!(GameManager.Instance.shortsDictionary[children.GetChild(i).name].isLocked))
					{
						children.GetChild(i).GetChild(0).gameObject.SetActive(false);
					}
					else
					{
						children.GetChild(i).GetChild(0).gameObject.SetActive(true);
					}
				}
			}
		}
		// Counts keys until the first locked game. With keys A unlocked and B locked, lockedIndex
		// becomes 1 and games[1] is shown later.
		int j = 0;
		gameLock.SetActive(false);
		gamelocked = false;
		// Check if any game is locked, if yes then show the lock on the play again button.	
		foreach(string key in GameManager.Instance.gamesDictionary.Keys)
		{
			if(GameManager.Instance.gamesDictionary[key].isLocked)	
			{
				gameLock.SetActive(true);
				gamelocked = true;
				lockedIndex = j;
				break;
			}
			j++;
		}
	}

	void eyeClosed()
	{
		eyesOpen.SetActive(false);
		eyesClose.SetActive(true);
		Invoke("eyesOpened", 0.3f);
	}

	void eyesOpened()
	{
		eyesOpen.SetActive(true);
		eyesClose.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void activeNextButton()
	{
		nextButton.SetActive(true);
	}
	/// <summary>
	/// Button 0 clears the shoe. An unlocked key restarts the pop tween and loads
	/// Shoes/&lt;name&gt;. A locked key hands the item to the unlock popup.
	/// </summary>
	public void onShoeSelect(GameObject obj)
	{
		if(obj.name == "0")
		{
			shoe.mainTexture = null;
			SoundManager.Instance.PlaytrashSound();
		}
		else
		{
			itemsToUnlock = GameManager.Instance.shoesDictionary[obj.name];
			SoundManager.Instance.PlayButtonClickSound();
			if(!(itemsToUnlock.isLocked))
			{
				EmitShineParticles.Instance.EmitTheParticles();
				string path = obj.name;
				shoe.gameObject.GetComponent<TweenScale>().ResetToBeginning();
				shoe.gameObject.GetComponent<TweenScale>().PlayForward();
				// If no Resources asset has that name, the cast yields null and the shoe shows
				// blank.
				shoe.mainTexture = Resources.Load("Shoes/"+path) as Texture;
			}
			else
			{
				InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
				InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
				// The popup shows the button's own texture as a preview of the locked item.
				InAppPurchases.Instance.itemToUnlockTexture = obj.GetComponent<UITexture>().mainTexture;
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
			}
		}
	}
	public void onShirtSelect(GameObject obj)
	{
		if(obj.name == "0")
		{
			shirts.mainTexture = null;
			SoundManager.Instance.PlaytrashSound();
		}
		else
		{
			itemsToUnlock = GameManager.Instance.shirtsDictionary[obj.name];
			SoundManager.Instance.PlayButtonClickSound();
			if(!(itemsToUnlock.isLocked))
			{
				EmitShineParticles.Instance.EmitTheParticles();
				string path = obj.name;
				shirts.gameObject.GetComponent<TweenScale>().ResetToBeginning();
				shirts.gameObject.GetComponent<TweenScale>().PlayForward();
				shirts.mainTexture = Resources.Load("Shirts/"+path) as Texture;
			}
			else
			{
				InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
				InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
				InAppPurchases.Instance.itemToUnlockTexture = obj.GetComponent<UITexture>().mainTexture;
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
			}
		}
	}

	public void onShortSelect(GameObject obj)
	{
		if(obj.name == "0")
		{
			shorts.mainTexture = null;
			SoundManager.Instance.PlaytrashSound();
		}
		else
		{
			itemsToUnlock = GameManager.Instance.shortsDictionary[obj.name];
			SoundManager.Instance.PlayButtonClickSound();
			if(!(itemsToUnlock.isLocked))
			{
				EmitShineParticles.Instance.EmitTheParticles();
				string path = obj.name;
				shorts.gameObject.GetComponent<TweenScale>().ResetToBeginning();
				shorts.gameObject.GetComponent<TweenScale>().PlayForward();
				shorts.mainTexture = Resources.Load("Pants/"+path) as Texture;
			}
			else
			{
				InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
				InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
				InAppPurchases.Instance.itemToUnlockTexture = obj.GetComponent<UITexture>().mainTexture;
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
			}
		}
	}
	/// <summary>
	/// Same as the other select handlers, but it loads from Caps/ and plays no scale tween.
	/// </summary>
	public void onHairSelect(GameObject obj)
	{
		if(obj.name == "0")
		{
			hair.mainTexture = null;
			SoundManager.Instance.PlaytrashSound();
		}
		else
		{
			itemsToUnlock = GameManager.Instance.hairDictionary[obj.name];
			SoundManager.Instance.PlayButtonClickSound();
			if(!(itemsToUnlock.isLocked))
			{
				EmitShineParticles.Instance.EmitTheParticles();
				string path = obj.name;
				hair.mainTexture = Resources.Load("Caps/"+path) as Texture;
			}
			else
			{
				InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
				InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
				InAppPurchases.Instance.itemToUnlockTexture = obj.GetComponent<UITexture>().mainTexture;
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
			}
		}
	}
	public void shoeViewClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		if(!viewsBg.activeInHierarchy)
		{
			viewsBg.SetActive(true);
			// The first item's tween is stopped once any view is opened.
			firstItem.GetComponent<TweenScale>().enabled = false;
		}
		for(int i=0;i<views.Length;i++)
		{
			if(i == 3)
				views[i].SetActive(true);
			else
				views[i].SetActive(false);
		}
	}
	public void shirtsViewClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		if(!viewsBg.activeInHierarchy)
		{
				viewsBg.SetActive(true);
				firstItem.GetComponent<TweenScale>().enabled = false;
		}
		for(int i=0;i<views.Length;i++)
		{
			if(i == 1)
				views[i].SetActive(true);
			else
				views[i].SetActive(false);
		}
	}
	public void shortsViewClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		if(!viewsBg.activeInHierarchy)
		{
			viewsBg.SetActive(true);
			firstItem.GetComponent<TweenScale>().enabled = false;
		}
		for(int i=0;i<views.Length;i++)
		{
			if(i == 2)
				views[i].SetActive(true);
			else
				views[i].SetActive(false);
		}
	}
	public void hairViewClicked()
	{	
		SoundManager.Instance.PlayButtonClickSound();
		if(!viewsBg.activeInHierarchy)
		{
			viewsBg.SetActive(true);
			firstItem.GetComponent<TweenScale>().enabled = false;
		}
		for(int i=0;i<views.Length;i++)
		{
			if(i == 0)
				views[i].SetActive(true);
			else
				views[i].SetActive(false);
		}
	}
	/// <summary>
	/// Toggles the two arrays in order: everything in objsTobeOn turns on first, then everything in
	/// objsTobeOff turns off. An object listed in both ends up off.
	/// </summary>
	public void next()
	{
		SoundManager.Instance.PlayButtonClickSound();
		foreach(GameObject obj in objsTobeOn)
		{
			obj.SetActive(true);
		}
		foreach(GameObject obj in objsTobeOff)
		{
			obj.SetActive(false);
		}
	}

	public void onHomeClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
			GameNavigationController.Instance.PopMenuToState( GameNavigationController.GameState.MainMenu );
	}

	// Play other game
	public void onPlayAgain()
	{
		SoundManager.Instance.PlayButtonClickSound();
		if(!gamelocked)
			GameNavigationController.Instance.PopMenuToState( GameNavigationController.GameState.GameSelection );
		else
		{
			// Unlock the first locked game
			foreach(string key in GameManager.Instance.gamesDictionary.Keys)
			{
				if(GameManager.Instance.gamesDictionary[key].isLocked)	
				{
					  itemsToUnlock = GameManager.Instance.gamesDictionary[key];
					  break;
				}
			}
			// Set before the popup is pushed, so the popup can tell this unlock came from the
			// play-again button.
			GameManager.Instance.onUnlockCharacterClicked = true;
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
			InAppPurchases.Instance.itemToUnlockTexture = games[lockedIndex];
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
		}
	}
}
