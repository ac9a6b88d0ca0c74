/*
 * Builds the add-ons screen, where the player puts a burger, a cupcake and fries next to the drink
 * made on earlier screens. Start rebuilds the drink from the names stored in GameManager.Instance:
 * it loads the textures, tints the juice by fruit number and places the toppings for the chosen
 * glass. It then clears any earlier side-item choices and hides a child marker on each grid button
 * whose dictionary entry is unlocked. Category taps open one sub scroll view. Item taps either
 * apply an unlocked item or hand a locked one to InAppPurchases and open the watch-video popup.
 */
using UnityEngine;
public class AddOnsScreen : BasePanel 
{
	/// <summary>
	/// Holds the dictionary entry from the last non-bin item tap, whether that item is locked or
	/// not. The locked branch reads it to fill InAppPurchases.
	/// </summary>
	BaseItem itemsToUnlock;

	public UITexture glassTexture;
	public UITexture juiceTexture;
	public UITexture umbrellaTexture;
	public UITexture glassFruitTexture;
	public UITexture strawTexture;
	public UITexture burgerTexture;
	public UITexture FriesTexture;
	public UITexture cupCakeTexture;
	 

	/// <summary>
	/// Sub scroll views indexed by the numeric name of the tapped category object. OnClickTableItem
	/// keeps exactly one of them active.
	/// </summary>
	public GameObject[] subScrollViews;
	public GameObject subGridbg;
	private bool burgerUsed;
	private bool cupCakeUsed;
	private bool friesUsed;
	
	public GameObject nextButton;
	/// <summary>
	/// Grid buttons per category, in the same order as the keys of the matching GameManager
	/// dictionary. The Initialize methods pair the i-th key with element i.
	/// </summary>
	public GameObject[] burgerInGrid;
	public GameObject[] cupCakeInGrid;
	public GameObject[] friesInGrid;
	public GameObject mainGrid;

	public GameObject burgerGrid;
	public GameObject cupCakeGrid;
	public GameObject friesGrid;
	

	private bool burgerScrollcheck;
	private bool cupCakeScrollcheck;
	private bool friesScrollcheck;
	/// <summary>
	/// Indexed by GameManager.Instance.fruitNumber, so it needs an entry for every fruit number in
	/// use.
	/// </summary>
	public Color[] fruitColors;
	public GameObject gridBg;

	void Start () 
	{
		

		GoogleAnalytics.LogScreenView("Add Ons Screen");
		
		// Only the glass and juice loads depend on glassName. The umbrella, fruit-slice and straw
		// loads below run even when it is null.
		if(GameManager.Instance.glassName != null)
		{
			glassTexture.mainTexture = (Texture) Resources.Load("DecorationScreenItems/Glass/"+ GameManager.Instance.glassName );
			glassTexture.MakePixelPerfect();
			juiceTexture.mainTexture = (Texture) Resources.Load("DecorationScreenItems/juice/"+ GameManager.Instance.glassName );
			juiceTexture.MakePixelPerfect();
		}

		juiceTexture.color = fruitColors[GameManager.Instance.fruitNumber];

		umbrellaTexture.mainTexture = (Texture) Resources.Load("DecorationScreenItems/Umbrella/"+ GameManager.Instance.umbrellaName );
		umbrellaTexture.MakePixelPerfect();

		glassFruitTexture.mainTexture = (Texture) Resources.Load("DecorationScreenItems/FruitSlices/"+ GameManager.Instance.glassFruitName );
		glassFruitTexture.MakePixelPerfect();

		strawTexture.mainTexture = (Texture) Resources.Load("DecorationScreenItems/Straws/"+ GameManager.Instance.strawName );
		strawTexture.MakePixelPerfect();
		
		// Each glass shape puts its toppings and juice at different offsets. For example, glass
		// "2" puts the juice at (-1, -5) and the straw at (78, 99). A name outside "0" to "7"
		// keeps the positions set in the scene.
		if(GameManager.Instance.glassName=="0")
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-62.0f,179.0f,0.0f);
			strawTexture.transform.localPosition = new Vector3 (68.0f,170.0f,0.0f);
			glassFruitTexture.transform.localPosition = new Vector3 (60.0f,191.0f,0.0f);
			juiceTexture.transform.localPosition = new Vector3 (0.0f,67.0f,0.0f);
		}
		else if(GameManager.Instance.glassName=="1")
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-54.5f,196.4f,0.0f);
			strawTexture.transform.localPosition = new Vector3 (66.0f,174.0f,0.0f);
			glassFruitTexture.transform.localPosition = new Vector3 (60.6f,210.2f,0.0f);
			juiceTexture.transform.localPosition = new Vector3 (2.0f,86.0f,0.0f);
		}

		else if(GameManager.Instance.glassName=="2")
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-59.5f,176.6f,0.0f);
			strawTexture.transform.localPosition = new Vector3 (78.0f,99.0f,0.0f);
			glassFruitTexture.transform.localPosition = new Vector3 (83.1f,181.1f,0.0f);
			juiceTexture.transform.localPosition = new Vector3 (-1.0f,-5.0f,0.0f);
		
		}

		else if(GameManager.Instance.glassName=="3")
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-94.2f,187.7f,0.0f);
			strawTexture.transform.localPosition = new Vector3 (66.0f,193.0f,0.0f);
			glassFruitTexture.transform.localPosition = new Vector3 (120.3f,190.4f,0.0f);
			juiceTexture.transform.localPosition = new Vector3 (2.6f,106.3f,0.0f);
		}

		else if(GameManager.Instance.glassName=="4")
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-31.3f,208.7f,0.0f);
			strawTexture.transform.localPosition = new Vector3 (66.0f,193.0f,0.0f);
			glassFruitTexture.transform.localPosition = new Vector3 (40.7f,219.1f,0.0f);
			juiceTexture.transform.localPosition = new Vector3 (3.0f,69.4f,0.0f);
		}

		else if(GameManager.Instance.glassName=="5")
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-44.3f,204.0f,0.0f);
			strawTexture.transform.localPosition = new Vector3 (66.0f,193.0f,0.0f);
			glassFruitTexture.transform.localPosition = new Vector3 (50.6f,218.1f,0.0f);
			juiceTexture.transform.localPosition = new Vector3 (-0.9f,55.0f,0.0f);
		}

		else if(GameManager.Instance.glassName=="6")
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-28.2f,205.9f,0.0f);
			strawTexture.transform.localPosition = new Vector3 (66.0f,193.0f,0.0f);
			glassFruitTexture.transform.localPosition = new Vector3 (53.1f,211.7f,0.0f);
			juiceTexture.transform.localPosition = new Vector3 (3.2f,59.0f,0.0f);
		}

		else if(GameManager.Instance.glassName=="7")
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-49.4f,211.5f,0.0f);
			strawTexture.transform.localPosition = new Vector3 (66.0f,193.0f,0.0f);
			glassFruitTexture.transform.localPosition = new Vector3 (90.0f,211.0f,0.0f);
			juiceTexture.transform.localPosition = new Vector3 (-4.0f,12.0f,0.0f);
		}

		// Returning to this screen starts with no burger, cupcake or fries chosen. The names in
		// GameManager are nulled as well, so later screens do not see a stale choice.
		burgerUsed = false;
		cupCakeUsed = false;
		friesUsed = false;
		burgerScrollcheck = false;
		cupCakeScrollcheck = false;
		friesScrollcheck = false;
		GameManager.Instance.burgerName = null;
		GameManager.Instance.cupCakeName = null;
		GameManager.Instance.friesName = null;

		InitializeBurgerArray();
		InitializeCupCakeArray();
		InitializeFriesArray();
	}

	public void InitializeBurgerArray()
	{
		// Walks the dictionary keys with a running index i and hides child 0 of burgerInGrid[i]
		// when that entry is unlocked. Locked entries keep it visible. The result depends on the
		// key enumeration order matching the array order. More keys than array elements throws
		// IndexOutOfRangeException. Calling it again only hides more children and never shows one
		// again. The cupcake and fries versions below work the same way.
		int i = 0;
		foreach(string key in GameManager.Instance.burgerDictionary.Keys)
		{
			
				if(!GameManager.Instance.burgerDictionary[key].isLocked)
				{
					burgerInGrid[i].transform.GetChild(0).gameObject.SetActive (false);
				}
			
			i++;
		}
	}

	public void InitializeCupCakeArray()
	{
		int i = 0;
		foreach(string key in GameManager.Instance.CupCakeDictionary.Keys)
		{
			
				if(!GameManager.Instance.CupCakeDictionary[key].isLocked)
				{
					cupCakeInGrid[i].transform.GetChild(0).gameObject.SetActive (false);
				}
			
			i++;
		}
	}

	public void InitializeFriesArray()
	{
		int i = 0;
		foreach(string key in GameManager.Instance.friesDictionary.Keys)
		{
			
				if(!GameManager.Instance.friesDictionary[key].isLocked)
				{
					friesInGrid[i].transform.GetChild(0).gameObject.SetActive (false);
				}
			
			i++;
		}
	}

	
	public void OnClickTableItem(GameObject itemName)
	{
		// The shared grid background is switched on at the first category tap and stays on.
		if(!gridBg.activeInHierarchy)
		{
			gridBg.SetActive(true);
			
		}

		SoundManager.Instance.PlayButton1ClickSound();

		// The tapped object's name must be a plain integer that indexes subScrollViews. For
		// example, "1" opens subScrollViews[1]. A non-numeric name throws FormatException, and an
		// index past the array throws IndexOutOfRangeException after every view has already been
		// hidden.
		int i = int.Parse(itemName.name);
		for (int j = 0; j < subScrollViews.Length; j++) 
		{
			subScrollViews[j].SetActive(false);
		}
		subGridbg.SetActive(true);
		subScrollViews[i].SetActive(true);
	}
	
	public void burgerItemClicked(GameObject ItemName)
	{
		// The "bin" button clears the burger choice and its texture instead of looking up a
		// dictionary entry.
		if(ItemName.name == "bin")
		{
			SoundManager.Instance.PlaytrashSound();
			GameManager.Instance.burgerName = null;
			burgerTexture.mainTexture = null;
		}
		else
		{
			// The object's name is the dictionary key, so a name with no entry throws
			// KeyNotFoundException before either branch runs.
			itemsToUnlock = GameManager.Instance.burgerDictionary[ItemName.name];
			
			if(!(GameManager.Instance.burgerDictionary[ItemName.name].isLocked))
			{
				SoundManager.Instance.PlayButton1ClickSound();
				GameManager.Instance.burgerName = ItemName.name;
				burgerTexture.mainTexture = (Texture) Resources.Load("OtherFoodScreenItem/burgers/"+ ItemName.name );
				burgerTexture.MakePixelPerfect();
				
				// Resetting before PlayForward replays the pop-in scale tween every time an item
				// is picked, not only the first time.
				burgerTexture.gameObject.GetComponent<TweenScale>().ResetToBeginning();
				burgerTexture.gameObject.GetComponent<TweenScale>().PlayForward();
				
				// Burger "1" sits higher (y 95) than every other burger (y 56). The x position is
				// the same for all.
				if(ItemName.name == "1")
				{
					burgerTexture.transform.localPosition = new Vector3(-30.0f,95.0f,0.0f);
				}
				else
				{
					burgerTexture.transform.localPosition = new Vector3(-30.0f,56.0f,0.0f);
				}
				EmitShineParticles.Instance.EmitTheParticles();
			}
			else
			{
				// InAppPurchases receives the item, a label and the tapped button's texture before
				// the popup opens. CongratzPopup later shows that label and texture.
				InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
				InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
				InAppPurchases.Instance.itemToUnlockTexture = ItemName.gameObject.GetComponent<UITexture>().mainTexture;
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
			}
		}
	}

	public void CupCakeItemClicked(GameObject ItemName)
	{
		if(ItemName.name == "bin")
		{
			SoundManager.Instance.PlaytrashSound();
			GameManager.Instance.cupCakeName = null;
			cupCakeTexture.mainTexture = null;
		}
		else
		{
			itemsToUnlock = GameManager.Instance.CupCakeDictionary[ItemName.name];
			
			if(!(GameManager.Instance.CupCakeDictionary[ItemName.name].isLocked))
			{
				SoundManager.Instance.PlayButton1ClickSound();
				GameManager.Instance.cupCakeName = ItemName.name;
				cupCakeTexture.mainTexture = (Texture) Resources.Load("OtherFoodScreenItem/cupcakes/"+ ItemName.name );
				cupCakeTexture.MakePixelPerfect();
				cupCakeTexture.gameObject.GetComponent<TweenScale>().ResetToBeginning();
				cupCakeTexture.gameObject.GetComponent<TweenScale>().PlayForward();
				EmitShineParticles.Instance.EmitTheParticles();
			}
			else
			{
				InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
				// Cupcakes pass a fixed label instead of the entry's itemName, unlike burgers and
				// fries.
				InAppPurchases.Instance.itemToUnlockText = "Cup Cake";
				InAppPurchases.Instance.itemToUnlockTexture = ItemName.gameObject.GetComponent<UITexture>().mainTexture;
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
			}
		}
	}

	public void FriesItemClicked(GameObject ItemName)
	{
		if(ItemName.name == "bin")
		{
			SoundManager.Instance.PlaytrashSound();
			GameManager.Instance.friesName = null;
			FriesTexture.mainTexture = null;
		}
		else
		{
			itemsToUnlock = GameManager.Instance.friesDictionary[ItemName.name];
			
			if(!(GameManager.Instance.friesDictionary[ItemName.name].isLocked))
			{
				SoundManager.Instance.PlayButton1ClickSound();
				GameManager.Instance.friesName = ItemName.name;
				FriesTexture.mainTexture = (Texture) Resources.Load("OtherFoodScreenItem/fries/"+ ItemName.name );
				FriesTexture.MakePixelPerfect();
				FriesTexture.gameObject.GetComponent<TweenScale>().ResetToBeginning();
				FriesTexture.gameObject.GetComponent<TweenScale>().PlayForward();
				EmitShineParticles.Instance.EmitTheParticles();
			}
			else
			{
				InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
				InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
				InAppPurchases.Instance.itemToUnlockTexture = ItemName.gameObject.GetComponent<UITexture>().mainTexture;
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
			}	
		}
	}

	public void NextButtonClick()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.FinalPanel);
	}
	public void ScaleDownObj(GameObject obj)
	{
		// Sets the scale back to exactly 1 on every axis, whatever scale the object had before.
		obj.transform.localScale = new Vector3 (1f,1f,1f);
	}
	void UpdateUIChanges()
	{
		// Runs the three Initialize passes again so that entries unlocked since Start lose their
		// marker, then plays the shine effect.
		InitializeBurgerArray();
		InitializeCupCakeArray();
		InitializeFriesArray();

		EmitShineParticles.Instance.EmitTheParticles();
	}



}
