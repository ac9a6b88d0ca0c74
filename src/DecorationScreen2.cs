/*
 * Runs a second decoration panel for add-ons and juices. Start clears the add-on and juice choices
 * stored on GameManager, hides overlays on unlocked grid items, and schedules the next button to
 * appear 10 s later whatever the player picks. A table item's name is parsed as an index into
 * subScrollViews. For each category, the bin clears the stored choice and hides every on-screen
 * object, an unlocked pick stores its name and shows only the matching object, and a locked pick
 * sends the entry, its itemName and its texture to InAppPurchases before the watch-video popup is
 * pushed.
 */
using UnityEngine;

// This class is used for the dynamic drag and drop functionality for the 'Decoration Screen 2'.
public class DecorationScreen2 : BasePanel {

    /// <summary>
    /// Set from the dictionary on each non-bin click and handed to InAppPurchases when the item is
    /// locked.
    /// </summary>
    private BaseItem itemsToUnlock;

	bool addOnUsed;
	bool juiceUsed;


	public GameObject[] addOnInGrid;						// Bottom scroll grid items for add ons
	public GameObject[] juiceInGrid;						// Bottom scroll grid items for Juices
	public GameObject nextButton;				// Button appears upon comppletiion of screen

	public GameObject[] subScrollViews;								//Container for subscroll views

	
	/// <summary>
	/// Indexed by the parsed item name, and at most one per category is left active.
	/// </summary>
	public GameObject[] addOnsOnScreen;
	public GameObject[] juicesOnScreen;
	public GameObject sideBg;

	// Use this for initialization
	void Start () {
		
		addOnUsed = false;
		juiceUsed = false;

		GameManager.Instance.addOns = null;
		GameManager.Instance.juices = null;
		InitializeAddOnsArray ();
		InitializeJuicesArray();
		GoogleAnalytics.LogScreenView("Decoration Screen");

		// The next button appears after 10 s even if nothing has been chosen.
		Invoke ("activeNext" , 10);
		
	}


	void activeNext()
	{
		nextButton.SetActive (true);
	}

	// Checks if array has any saved npty  valiues and fill the staring screen bottom grid for add ons 
	public void InitializeAddOnsArray()
	{
		// The i-th dictionary key pairs with addOnInGrid[i] in enumeration order, and the counter
		// advances for locked keys too.
		int i=0;
		foreach(string itemName in GameManager.Instance.addOnsDictionary.Keys)
		{
			if(GameManager.Instance.addOnsDictionary[itemName].isLocked == false)
			{				
				addOnInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}
	// Checks if array has any saved npty  valiues and fill the staring screen bottom grid for juices
	public void InitializeJuicesArray()
	{
		// Same key-to-slot pairing as the add-on grid, applied to juiceInGrid.
		int i=0;

		foreach(string itemName in GameManager.Instance.juicesDictionary.Keys)
		{
			if(GameManager.Instance.juicesDictionary[itemName].isLocked == false)
			{				
				juiceInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}
	
	// Shows the sub scroll view of the clicked table item
	public void OnClickTableItem(string item)
	{
		if(!sideBg.activeInHierarchy)
		{
			sideBg.SetActive (true);
		}
		SoundManager.Instance.PlayButton1ClickSound();
		// For example, "1" hides every sub view and then shows subScrollViews[1]; a non-numeric
		// string throws.
		int itemsNumber = int.Parse(item);
		for(int i=0; i<subScrollViews.Length;i++)
		{
			subScrollViews[i].SetActive(false);
		}
		subScrollViews[itemsNumber].SetActive(true);
	}
	
	
		public void addOnsItemClicked(GameObject item)
	{

		if(item.name == "bin")
		{
			SoundManager.Instance.PlayTrashSound();
			GameManager.Instance.addOns = null;

			for(int i=0; i<addOnsOnScreen.Length;i++)
			{
				addOnsOnScreen[i].SetActive(false);
			}

		}
		else
		{
			itemsToUnlock = GameManager.Instance.addOnsDictionary[item.name];

		if(GameManager.Instance.addOnsDictionary[item.name].isLocked == false)
		{

			SoundManager.Instance.PlayButton1ClickSound();
		
		GameManager.Instance.addOns = item.name;
		
		addOnUsed = true;

		for(int i=0; i<addOnsOnScreen.Length;i++)
		{
			addOnsOnScreen[i].SetActive(false);
		}
		// Add-on "2" shows addOnsOnScreen[2] after all the others are hidden.
		addOnsOnScreen[int.Parse(item.name)].SetActive(true);
		
		EmitShineParticles.Instance.EmitTheParticles();
			
		}

		else
		{
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			// Unlike the first decoration screen, the popup label is the entry's own itemName.
			InAppPurchases.Instance.itemToUnlockText = GameManager.Instance.addOnsDictionary[item.name].itemName;
			InAppPurchases.Instance.itemToUnlockTexture = item.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
		}
		}
	}

	/// <summary>
	/// Mirrors addOnsItemClicked, using juicesDictionary and juicesOnScreen.
	/// </summary>
	public void JuicesItemClicked (GameObject item)
	{
		if(item.name == "bin")
		{
			SoundManager.Instance.PlayTrashSound();
			GameManager.Instance.juices = null;
			
			for(int i=0; i<juicesOnScreen.Length;i++)
			{
				juicesOnScreen[i].SetActive(false);
			}
		}
		else
		{
			itemsToUnlock = GameManager.Instance.juicesDictionary[item.name];

		if(GameManager.Instance.juicesDictionary[item.name].isLocked == false)
		{

			SoundManager.Instance.PlayButton1ClickSound();
		
		GameManager.Instance.juices = item.name;
		
		juiceUsed = true;

		for(int i=0; i<juicesOnScreen.Length;i++)
		{
			juicesOnScreen[i].SetActive(false);
		}
		juicesOnScreen[int.Parse(item.name)].SetActive(true);

		EmitShineParticles.Instance.EmitTheParticles();


		}

		else
		{
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = GameManager.Instance.juicesDictionary[item.name].itemName;
			Debug.Log(item.GetComponent<UITexture>().mainTexture.name);
			InAppPurchases.Instance.itemToUnlockTexture = item.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
		}
		}
	}

	public void NextButton()
	{
		SoundManager.Instance.PlayButton1ClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.FinalScreen2);
	}

	public void ReScaleObject(GameObject obj)
	{
		obj.transform.localScale = new Vector3(1f, 1f, 1f);
	}
	/// <summary>
	/// Re-runs both grid refreshes without playing the shine effect.
	/// </summary>
	private void UpdateUIChanges()
	{
		InitializeAddOnsArray();
		InitializeJuicesArray();
	}

	/// <summary>
	/// Switches on the UIWrapContent component of the given object.
	/// </summary>
	public void ActiveWrapContent(GameObject obj)
	{
		obj.gameObject.GetComponent<UIWrapContent>().enabled = true;
	}
}
