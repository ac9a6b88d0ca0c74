/*
 * Runs a drink-decorating panel where the player picks a glass, umbrella, fruit slice, straw and
 * cocoa powder from category grids. Start clears the five choices stored on GameManager, tints the
 * juice with the colour for GameManager.fruitNumber, and hides the first overlay child of each
 * unlocked grid entry. A table-item click opens one category's sub scroll view. Each category
 * handler checks the item's isLocked flag: an unlocked item loads its texture from Resources and
 * records its name on GameManager, while a locked one is handed to InAppPurchases through the
 * shared itemsToUnlock field before the watch-video popup is pushed. Picking a glass also moves
 * the other layers to fit it, and powder runs a timed Invoke chain that blocks further powder
 * picks until it ends.
 */
using UnityEngine;

// This class is used for the dynamic drag and drop functionality for the 'Decoration Screen'.
public class DecorationScreen : BasePanel {

    /// <summary>
    /// Holds the entry from the most recent item click; it is set before the lock check so the
    /// locked branch can pass it to InAppPurchases.
    /// </summary>
    private BaseItem itemsToUnlock;
	/// <summary>
	/// These textures stack to form the drink preview that the click handlers swap, tween and
	/// reposition.
	/// </summary>
	public UITexture glassTexture;													// Offline sprite
	public UITexture juiceTexture;													// Offline sprite
	public UITexture umbrellaTexture;												// Off-line sprite
	public UITexture glassFruitTexture;												// Off-line sprite
	public UITexture strawTexture;													// Offline sprite
	public UITexture powderTexture;													// Offline Sprite

	/// <summary>
	/// Indexed by the number in a table item's name, and only one is shown at a time.
	/// </summary>
	public GameObject[] subScrollViews;												//Container for all gameobjects/scrollviews and grid gameobjects
	public GameObject subGridbg;													// Background for Scroll Grid


	private bool glassUsed;

	public GameObject nextButton;													// Enables the game object upon completion of firsr level.

	//// Container for table items
	public GameObject[] glassInGrid;
	/// <summary>
	/// Each grid array lines up by position with the key order of its category's GameManager
	/// dictionary.
	/// </summary>
	public GameObject[] umbrellaInGrid;
	public GameObject[] glassfruitInGrid;
	public GameObject[] strawInGrid;
	public GameObject[] powderInGrid;
	/// <summary>
	/// For decorations the overlay is the second child, not the first, and the entry itself is
	/// switched on when unlocked.
	/// </summary>
	public GameObject[] decorationsInGrid;

	public GameObject mainGrid;
	public GameObject glassGrid;
	public GameObject umbrellaGrid;
	public GameObject glassfruitGrid;
	public GameObject strawGrid;
	public GameObject powderGrid;

	//--------------------------------PRIVATE-------------------------------//
	
	private bool umbrellaUsed;
	private bool glassfruitUsed;
	private bool strawTextureUsed;
	private bool powderUsed;
	
	
	//---------- Scroll view checks
	bool glassScrollcheck, umbrellaScrollcheck, glassfruitScrollcheck, strawScrollcheck, powderScrollcheck;
	

	/// <summary>
	/// Indexed by GameManager.Instance.fruitNumber, so it needs an entry for every fruit number the
	/// game can set.
	/// </summary>
	public Color[] fruitColors; // Colour numbers
		/// <summary>
		/// Indexed by the powder item's name parsed as an integer, so powder "3" uses the material
		/// at index 3.
		/// </summary>
		public Material[] cocoPowderMaterial;										// Coco powder materials
		/// <summary>
		/// Shown the first time an unlocked table item is clicked and left on afterwards.
		/// </summary>
		public GameObject gridBg;	

	// Use this for initialization
	void Start () {																	// Initializes the screen 
		
		GoogleAnalytics.LogScreenView("Decoration Screen");
		// Throws if fruitNumber is not a valid index into fruitColors.
		juiceTexture.color = fruitColors[GameManager.Instance.fruitNumber];			// sets the attained juice colour onto the scene
		



		glassUsed = false;
		umbrellaUsed = false;
		glassfruitUsed = false;
		strawTextureUsed = false;
		powderUsed = false;




		//---------- Scroll view checks

		glassScrollcheck = false;
		umbrellaScrollcheck = false;
		glassfruitScrollcheck = false;
		strawScrollcheck = false;
		powderScrollcheck = false;
		
		//assignning glassname varianle of game manager not being deleted on panel chnage
		GameManager.Instance.glassName = null;
		//assignning umbrellaname varianle of game manager not being deleted on panel chnage
		GameManager.Instance.umbrellaName = null;
		//assignning glassFruitname varianle of game manager not being deleted on panel chnage
		GameManager.Instance.glassFruitName = null;
		//assignning strawname varianle of game manager not being deleted on panel chnage
		GameManager.Instance.strawName = null;
		//assignning powderName varianle of game manager not being deleted on panel chnage
		GameManager.Instance.powderName = null;

	// The grids are refreshed after the stored choices are cleared, and UpdateUIChanges repeats
	// the same six calls.
	InitializeGlassArray();
	InitializeUmbrellaArray();
	InitializeGlassFruitArray();
	InitializeStrawArray();
	InitializePowderArray();
	InitializeDecorationArray();

	}
	
	/// <summary>
	/// Pairs the i-th dictionary key with glassInGrid[i] by counting through the keys in
	/// enumeration order. For example, with keys "0","1","2" and only "1" unlocked, only
	/// glassInGrid[1] loses its first child. Indexing fails if there are more keys than array
	/// entries, and nothing here turns an overlay back on.
	/// </summary>
	public void InitializeGlassArray()
	{
		int i=0;
		foreach(string ItemName in GameManager.Instance.glassDictionary.Keys)						// Reads item name or index
		{
			if(GameManager.Instance.glassDictionary[ItemName].isLocked == false)					// If the item is not locked 
			{		
				glassInGrid[i].transform.GetChild(0).gameObject.SetActive(false);

			}
			// The counter advances for locked keys too, so the positions stay aligned with the
			// grid.
			i++;
		}
	}
	
	
	/// <summary>
	/// Same key-to-slot pairing as the glass grid, applied to umbrellaInGrid.
	/// </summary>
	public void InitializeUmbrellaArray()
	{
		int i=0;
		foreach(string ItemName in GameManager.Instance.umbrellaDictionary.Keys)
		{
			if(GameManager.Instance.umbrellaDictionary[ItemName].isLocked == false)
			{		
				umbrellaInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
				
			}
			i++;
		}
	}
	
	
	/// <summary>
	/// Same key-to-slot pairing, applied to glassfruitInGrid.
	/// </summary>
	public void InitializeGlassFruitArray()
	{
		int i=0;
		foreach(string ItemName in GameManager.Instance.glassFruitDictionary.Keys)
		{
			if(GameManager.Instance.glassFruitDictionary[ItemName].isLocked == false)
			{		
				glassfruitInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}
	
	/// <summary>
	/// Same key-to-slot pairing, applied to strawInGrid.
	/// </summary>
	public void InitializeStrawArray()
	{
		int i=0;
		foreach(string ItemName in GameManager.Instance.strawDictionary.Keys)
		{
			if(GameManager.Instance.strawDictionary[ItemName].isLocked == false)
			{			
				strawInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}
	
	/// <summary>
	/// Same key-to-slot pairing, applied to powderInGrid.
	/// </summary>
	public void InitializePowderArray()
	{
		int i=0;
		foreach(string ItemName in GameManager.Instance.powderDictionary.Keys)
		{
			if(GameManager.Instance.powderDictionary[ItemName].isLocked == false)
			{		
				powderInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
				
			}
			i++;
		}
	}


	/// <summary>
	/// Locked decorations keep whatever active state the scene gave them, because only unlocked
	/// ones are switched on here.
	/// </summary>
	public void InitializeDecorationArray()
	{
		int i=0;
		foreach(string itemName in GameManager.Instance.DecorationDictionary.Keys)
		{
			if(GameManager.Instance.DecorationDictionary[itemName].isLocked == false)
			{		
				decorationsInGrid[i].transform.GetChild(1).gameObject.SetActive(false);
				decorationsInGrid[i].SetActive(true);
			}
			i++;
		}
	}


	/// <summary>
	/// The clicked object's name is both its DecorationDictionary key and, when unlocked, an index
	/// into subScrollViews. For example, "2" hides every sub view and then shows subScrollViews[2].
	/// When locked, the popup label comes from the name of the object's first child: "1" gives
	/// "Umbrella" and "4" gives "Coco Powder", while any other name leaves the previous label in
	/// place.
	/// </summary>
	public void OnClickTableItem(GameObject itemName)
	{
		itemsToUnlock = GameManager.Instance.DecorationDictionary[itemName.name];
		SoundManager.Instance.PlayButton1ClickSound();
		if(GameManager.Instance.DecorationDictionary[itemName.name].isLocked == false)
		{

			if(!gridBg.activeInHierarchy)
			{
				gridBg.SetActive(true);
			}
			int itemNumber = int.Parse(itemName.name);
			// Every sub view is hidden first so that only the chosen category stays visible.
			for(int i=0; i<subScrollViews.Length; i++)
			{
				subScrollViews[i].SetActive(false);
			}


			subGridbg.SetActive(true);	
			subScrollViews[itemNumber].SetActive(true);
			
			}
		else
		{
			if(itemName.gameObject.transform.GetChild(0).name== "1")
			{
				InAppPurchases.Instance.itemToUnlockText = "Umbrella";                                
			}
			else if(itemName.gameObject.transform.GetChild(0).name== "4")
			{
				InAppPurchases.Instance.itemToUnlockText = "Coco Powder";   
			}
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			
			// In this handler the popup texture is read from the first child's UITexture, not from
			// the clicked object itself.
			InAppPurchases.Instance.itemToUnlockTexture = itemName.gameObject.transform.GetChild(0).GetComponent<UITexture>().mainTexture;
			// The InAppPurchases fields must be filled before the popup is pushed.
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
			
		}
	}


	//Called when a particular 'glass item' dragged is dropped on glass area
	//	Assies item name to glass name of game manager.
	// Assigns texture of otthr items to be consitent with glass item. calls Emit particle class.
	public void glassItemClicked(GameObject ItemName)
	{

		// The bin does not remove the glass; it restores glass "1", its juice, and the same layer
		// offsets used by the "1" branch below.
		if(ItemName.name == "bin")
		{
			SoundManager.Instance.PlaytrashSound();
			GameManager.Instance.glassName = null;
			// This value overwrites the null set on the line above, so glassName ends as "1".
			GameManager.Instance.glassName = "1";
			glassTexture.mainTexture = Resources.Load<Texture>("DecorationScreenItems/Glass/1");
			glassTexture.MakePixelPerfect();
			
			juiceTexture.mainTexture = Resources.Load<Texture>("DecorationScreenItems/juice/1");
			juiceTexture.color = fruitColors[GameManager.Instance.fruitNumber];
			juiceTexture.MakePixelPerfect();
			
			
			umbrellaTexture.transform.localPosition = new Vector3(-54.5f, 196.4f, 0f);
			strawTexture.transform.localPosition = new Vector3(66, 174, 0f);
			glassFruitTexture.transform.localPosition = new Vector3(60.6f, 210.2f, 0f);
			juiceTexture.transform.localPosition = new Vector3(2f, 86, 0);
			
		}
		else
		{
		// Looked up before the lock check so that the locked branch can hand it over.
		itemsToUnlock = GameManager.Instance.glassDictionary[ItemName.name];

		if(GameManager.Instance.glassDictionary[ItemName.name].isLocked == false)
		{
		SoundManager.Instance.PlayButton1ClickSound();
		GameManager.Instance.glassName = ItemName.name;
		// The glass and juice textures share the item's name, so each glass needs a juice image of
		// the same name.
		glassTexture.mainTexture = Resources.Load<Texture>("DecorationScreenItems/Glass/"+ItemName.name);
		glassTexture.MakePixelPerfect();

		juiceTexture.mainTexture = Resources.Load<Texture>("DecorationScreenItems/juice/"+ItemName.name);
		// The colour is reapplied after the texture swap so the new juice keeps the fruit tint.
		juiceTexture.color = fruitColors[GameManager.Instance.fruitNumber];
		juiceTexture.MakePixelPerfect();

		// Shine particles play only for an unlocked glass, not for the bin.
		EmitShineParticles.Instance.EmitTheParticles();
		
		
			// These per-glass offsets move the umbrella, straw, fruit slice and juice to sit on
			// the chosen glass. Glass "2" drops the straw to y 99 where most glasses use 193. A
			// name outside "0" to "7" still loads its textures but leaves the layers where they
			// were.
			if(ItemName.name == "0")
			{
				umbrellaTexture.transform.localPosition = new Vector3(-62, 179, 0f);
				strawTexture.transform.localPosition = new Vector3(68, 170, 0f);
				glassFruitTexture.transform.localPosition = new Vector3(60, 191, 0f);
				juiceTexture.transform.localPosition = new Vector3(0, 67, 0);
				
				
			}
			else if(ItemName.name == "1")
			{
				umbrellaTexture.transform.localPosition = new Vector3(-54.5f, 196.4f, 0f);
				strawTexture.transform.localPosition = new Vector3(66, 174, 0f);
				glassFruitTexture.transform.localPosition = new Vector3(60.6f, 210.2f, 0f);
				juiceTexture.transform.localPosition = new Vector3(2f, 86, 0);
				
			}
			else if(ItemName.name == "2")
			{
				umbrellaTexture.transform.localPosition = new Vector3(-59.5f, 176.6f, 0f);
				strawTexture.transform.localPosition = new Vector3(78, 99, 0f);
				glassFruitTexture.transform.localPosition = new Vector3(83.1f, 181.1f, 0f);
				juiceTexture.transform.localPosition = new Vector3(-1, -5, 0);
				
				
			}
			else if(ItemName.name == "3")
			{
				umbrellaTexture.transform.localPosition = new Vector3(-94.2f, 187.7f, 0f);
				strawTexture.transform.localPosition = new Vector3(66, 193, 0f);
				glassFruitTexture.transform.localPosition = new Vector3(120.3f, 190.4f, 0f);
				juiceTexture.transform.localPosition = new Vector3(2.6f, 106.3f, 0);
				
				
			}
			else if(ItemName.name == "4")
			{
				umbrellaTexture.transform.localPosition = new Vector3(-31.3f, 208.7f, 0f);
				strawTexture.transform.localPosition = new Vector3(66, 193, 0f);
				glassFruitTexture.transform.localPosition = new Vector3(40.7f, 219.1f, 0f);
				juiceTexture.transform.localPosition = new Vector3(3, 69.4f, 0);
				
			}
			else if(ItemName.name == "5")
			{
				umbrellaTexture.transform.localPosition = new Vector3(-44.3f, 204, 0f);
				strawTexture.transform.localPosition = new Vector3(66, 193, 0f);
				glassFruitTexture.transform.localPosition = new Vector3(50.6f, 218.1f, 0f);
				juiceTexture.transform.localPosition = new Vector3(-0.9f, 55f, 0);
				
			}
			else if(ItemName.name == "6")
			{
				umbrellaTexture.transform.localPosition = new Vector3(-28.2f, 205.9f, 0f);
				strawTexture.transform.localPosition = new Vector3(66, 193f, 0f);
				glassFruitTexture.transform.localPosition = new Vector3(53.1f, 211.7f, 0f);
				juiceTexture.transform.localPosition = new Vector3(3.2f, 59f, 0);
				
				
			}
			else if(ItemName.name == "7")
			{
				umbrellaTexture.transform.localPosition = new Vector3(-49.4f, 211.5f, 0f);
				strawTexture.transform.localPosition = new Vector3(66, 193, 0f);
				glassFruitTexture.transform.localPosition = new Vector3(90, 211, 0f);
				juiceTexture.transform.localPosition = new Vector3(-4f, 12, 0);
			}
		
	}

	else
	{

		// Here the popup texture comes from the clicked object's own UITexture.
		InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
		InAppPurchases.Instance.itemToUnlockText = "Glass";
		InAppPurchases.Instance.itemToUnlockTexture = ItemName.gameObject.GetComponent<UITexture>().mainTexture;
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
	}
}
	}
	
	
	// TWeen of Umbrella.
	public void UmbrellaItemClicked(GameObject ItemName)
	{

		// The bin clears both the stored name and the texture, so no umbrella is drawn.
		if(ItemName.name == "bin")
		{
			SoundManager.Instance.PlaytrashSound();
			GameManager.Instance.umbrellaName = null;
			umbrellaTexture.mainTexture = null;

		}
		else
		{
		itemsToUnlock = GameManager.Instance.umbrellaDictionary[ItemName.name];

		if(GameManager.Instance.umbrellaDictionary[ItemName.name].isLocked == false)
		{
		SoundManager.Instance.PlayButton1ClickSound();
		GameManager.Instance.umbrellaName = ItemName.name;
		umbrellaTexture.mainTexture = Resources.Load<Texture>("DecorationScreenItems/Umbrella/"+ItemName.name);
		umbrellaTexture.MakePixelPerfect();
		// Resetting the tween first makes the scale animation replay from its start on every pick.
		umbrellaTexture.gameObject.GetComponent<TweenScale>().ResetToBeginning();
		umbrellaTexture.gameObject.GetComponent<TweenScale>().PlayForward();
		EmitShineParticles.Instance.EmitTheParticles();
		
		}

		else
		{
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Umbrella";
			InAppPurchases.Instance.itemToUnlockTexture = ItemName.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
		}
	}
	}
	
	// Check it similar as umbrella
	public void GlassFruitItemClicked(GameObject ItemName)
	{

		// Works like the umbrella handler, with textures loaded from the FruitSlices folder.
		if(ItemName.name == "bin")
		{
			SoundManager.Instance.PlaytrashSound();
			GameManager.Instance.glassFruitName = null;
			glassFruitTexture.mainTexture = null;
		}
		else
		{

			itemsToUnlock = GameManager.Instance.glassFruitDictionary[ItemName.name];

		if(GameManager.Instance.glassFruitDictionary[ItemName.name].isLocked == false)
		{
		SoundManager.Instance.PlayButton1ClickSound();
		
		GameManager.Instance.glassFruitName = ItemName.name;
		
		glassFruitTexture.mainTexture = Resources.Load<Texture>("DecorationScreenItems/FruitSlices/"+ItemName.name);
		glassFruitTexture.MakePixelPerfect();
		glassFruitTexture.gameObject.GetComponent<TweenScale>().ResetToBeginning();
		glassFruitTexture.gameObject.GetComponent<TweenScale>().PlayForward();
		
		EmitShineParticles.Instance.EmitTheParticles();

		}

		else
		{
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Glass Fruits";
			InAppPurchases.Instance.itemToUnlockTexture = ItemName.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
		}
		}
	}
	
	
	/// <summary>
	/// Works like the umbrella handler, with textures loaded from the Straws folder.
	/// </summary>
	public void StrawsItemClicked(GameObject ItemName)
	{

		if(ItemName.name == "bin")
		{
			SoundManager.Instance.PlaytrashSound();
			GameManager.Instance.strawName = null;
			strawTexture.mainTexture = null;

		}
		else
		{
			itemsToUnlock = GameManager.Instance.strawDictionary[ItemName.name];

			if(GameManager.Instance.strawDictionary[ItemName.name].isLocked == false)
			{
				SoundManager.Instance.PlayButton1ClickSound();
				GameManager.Instance.strawName = ItemName.name;
				strawTexture.mainTexture = Resources.Load<Texture>("DecorationScreenItems/Straws/"+ItemName.name);
				strawTexture.MakePixelPerfect();
				strawTexture.gameObject.GetComponent<TweenScale>().ResetToBeginning();
				strawTexture.gameObject.GetComponent<TweenScale>().PlayForward();
				
				EmitShineParticles.Instance.EmitTheParticles();

				
			}
			
			else
			{
				InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
				InAppPurchases.Instance.itemToUnlockText = "Straw";
				InAppPurchases.Instance.itemToUnlockTexture = ItemName.gameObject.GetComponent<UITexture>().mainTexture;
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
			}
		}
	}
	
	
	
	/// <summary>
	/// The bin only clears the name and texture. An unlocked pick shows the powder object, sets the
	/// particle material from the parsed name, and plays the position, rotation and alpha tweens
	/// forward. It then starts the timed chain, which runs StartParticle at 0.7 s, emits for 2 s,
	/// reverses the tweens, and hides the powder 0.8 s later, about 3.5 s in all.
	/// </summary>
	public void PowderItemClicked(GameObject ItemName)
	{
		if(ItemName.name == "bin")
		{
			SoundManager.Instance.PlaytrashSound();
			GameManager.Instance.powderName = null;
			powderTexture.mainTexture = null;
		}
		else
		{

			itemsToUnlock = GameManager.Instance.powderDictionary[ItemName.name];

		if(GameManager.Instance.powderDictionary[ItemName.name].isLocked == false)
		{
		powderTexture.gameObject.SetActive(true);	
		SoundManager.Instance.PlayButton1ClickSound();
		GameManager.Instance.powderName = ItemName.name;
		powderTexture.mainTexture = Resources.Load<Texture>("DecorationScreenItems/CocoPowder/"+ItemName.name);
		powderTexture.MakePixelPerfect();
		// The name must parse as an integer within cocoPowderMaterial's range, or this line
		// throws.
		powderTexture.transform.GetChild(0).gameObject.GetComponent<ParticleRenderer>().material = cocoPowderMaterial[int.Parse(ItemName.name)];
		powderTexture.gameObject.GetComponent<TweenPosition>().PlayForward();
		powderTexture.gameObject.GetComponent<TweenRotation>().PlayForward();
		powderTexture.gameObject.GetComponent<TweenAlpha>().PlayForward();
		
		// Turning off every powder slot's collider stops a second pick from overlapping the
		// running sequence, and DeactivePowder turns them back on.
		for(int i=0; i<powderInGrid.Length;i++)
		{
			powderInGrid[i].gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		
		Invoke("StartParticle", 0.7f);

		}

		else
		{
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Coco Powder";
			InAppPurchases.Instance.itemToUnlockTexture = ItemName.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
		}
		}

	
	}
	
	
	/// <summary>
	/// Emission starts once the forward tweens have had 0.7 s to move the powder into place.
	/// </summary>
	void StartParticle()
	{
		powderTexture.transform.GetChild(0).gameObject.GetComponent<ParticleEmitter>().emit = true;
		Invoke("StopPArticle" ,2);
	}
	
	/// <summary>
	/// Stops emission and plays the three tweens backwards, then waits 0.8 s before hiding the
	/// object.
	/// </summary>
	void StopPArticle()
	{
		powderTexture.transform.GetChild(0).gameObject.GetComponent<ParticleEmitter>().emit = false;
		powderTexture.gameObject.GetComponent<TweenPosition>().PlayReverse();
		powderTexture.gameObject.GetComponent<TweenRotation>().PlayReverse();
		powderTexture.gameObject.GetComponent<TweenAlpha>().PlayReverse();
		Invoke("DeactivePowder", 0.8f);
	}
	
	/// <summary>
	/// Ends the chain: the powder is hidden and every powder slot becomes clickable again.
	/// </summary>
	void DeactivePowder()
	{
		powderTexture.gameObject.SetActive(false);

		for(int i=0; i<powderInGrid.Length;i++)
		{
			powderInGrid[i].gameObject.GetComponent<BoxCollider>().enabled = true;
		}
	}
	
	public void NextButtonClick()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.AddOnsPanel);
	}

	/// <summary>
	/// Sets the object's local scale back to one on all axes.
	/// </summary>
	public void ScaleDownObj(GameObject obj)
	{
		obj.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	/// <summary>
	/// Re-runs every grid refresh so that items unlocked since Start lose their overlay, then plays
	/// the shine effect.
	/// </summary>
	private void UpdateUIChanges()
	{
		InitializeGlassArray();
		InitializeUmbrellaArray();
		InitializeGlassFruitArray();
		InitializeStrawArray();
		InitializePowderArray();
		InitializeDecorationArray();
		EmitShineParticles.Instance.EmitTheParticles();
	}
}
