/*
 * Runs the cupcake topping screen. On start it clears the decoration state kept in GameManager,
 * loads and tints the cupcake for the chosen flavour, and hides the first child of each unlocked
 * grid entry in six categories. A grid click opens one popup at a time. Picking an item in a popup
 * does one of three things: a locked item goes to InAppPurchases and a video popup; a plate or
 * cream fills a single slot; candy, fruit, sprinkle or chocolate spawns an add-on under a
 * container that holds at most ten. The newest or clicked add-on becomes
 * GameManager.Instance.currentlyClickedGem and is mirrored in the preview, and the Next button
 * captures the panel area into a texture before pushing the eating panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AddOnsPanel : BasePanel {


	/// <summary>
	/// /////////// Common Variables////////////
	/// </summary>


	BaseItem itemsToUnlock;
	
	public UITexture cake;
	
	public GameObject[] popUps;
	public GameObject popUpBg;

	/////////// Candy Stuffs//////////////

	private GameObject CandyCreated;
	/// <summary>
	/// Template that NGUITools.AddChild copies under a container; each container holds at most ten
	/// copies.
	/// </summary>
	public GameObject candy;
	public GameObject candyContainerParent;

	/////////// Fruit Stuffs//////////////

	private GameObject FruitCreated;
	public GameObject fruit;
	public GameObject fruitContainerParent;
	/// <summary>
	/// Depth of the most recently spawned add-on, shared by the candy, fruit, sprinkle and
	/// chocolate paths. It starts at 0, so the first spawn gets depth 1 and the next gets 2, and
	/// the newest add-on draws above older ones whatever its category. It never goes down, not even
	/// on bin.
	/// </summary>
	private int depthControler;

	/////////// Sprinkle Stuffs//////////////

	private GameObject sprinkleCreated;
	public GameObject sprinkle;
	public GameObject sprinkleContainerParent;


	/////////// Chocolate Stuffs//////////////

	private GameObject chocolateCreated;
	public GameObject chocolate;
	public GameObject chocolateContainerParent;

	/// <summary>
	/// cream and plate each show one chosen texture; preview shows the currently selected add-on at
	/// 0.7 scale.
	/// </summary>
	public UITexture cream;
	public UITexture plate;
	public UITexture preview;
	/// <summary>
	/// Container of the add-on last removed by PannningDeleteButton, used to pick the next
	/// selection from that same container.
	/// </summary>
	GameObject previouslyDeletedAddOn;
	/// <summary>
	/// Gate for PannningDeleteButton: true until an add-on is selected, and true again once a
	/// delete empties its container.
	/// </summary>
	bool notAllowed;


	/// <summary>
	/// Cream positions picked by cream name in CreamItemsClick: names 0, 2 and 4 share the first, 1
	/// and 5 the second, and 3 has its own.
	/// </summary>
	Vector3 positionCream024;
	Vector3 positionCream15;
	Vector3 positionCream3;


	/// <summary>
	/// Grid buttons per category, indexed in the enumeration order of the matching GameManager
	/// dictionary, so each array needs at least as many entries as its dictionary, in the same
	/// order.
	/// </summary>
	public GameObject [] candiesInGrid;
	public GameObject [] fruitsInGrid;
	public GameObject [] platesInGrid;
	public GameObject [] creamInGrid;
	public GameObject [] sprinkleInGrid;
	public GameObject [] chocolatesInGrid;

	/// <summary>
	/// Cupcake tint indexed by GameManager.Instance.flavourNumber, so there must be an entry for
	/// every flavour number in use.
	/// </summary>
	public Color[] FlavourColors;


	
	/// <summary>
	/// Active while a stacked add-on is selected. Hidden when a plate or cream is picked, when a
	/// container is binned, and when a delete leaves nothing to select.
	/// </summary>
	public GameObject PanningObjects;

	/// <summary>
	/// Parallel to popUps: OnClickTableItem shows popUps[n] with popUpTitles[n] as its title.
	/// </summary>
	public Texture [] popUpTitles;
	public UITexture popUpTitleTexture;

	public UITexture showTexture;


	/// <summary>
	/// Objects and tweens switched by OnNextButtonClicked in the same frame as the screen capture.
	/// </summary>
	public GameObject[] itemToTurnOff;
	public GameObject[] itemToTurnOn;
	public TweenPosition[] TweenPosToTurnOn;
	public TweenScale[] TweenScalToTurnOn;
	public ParticleEmitter shiningParticle;

	/// <summary>
	/// Clears the decoration fields in GameManager. The exception is plateName, which starts at "0"
	/// even though the plate texture is not set here. notAllowed starts true, so the delete button
	/// does nothing until something is selected.
	/// </summary>
	void Start()
	{
		
	GoogleAnalytics.LogScreenView("Toppings Screen");
		positionCream024 = new Vector3(-12,90,0);
		positionCream15 = new Vector3(-12,54,0);
		positionCream3 = new Vector3(-14,88,0);
		// Flavour number picks both texture and tint; for example, flavour 2 loads
		// "CupcakeForAddOn/2" and uses FlavourColors[2].
		cake.mainTexture = Resources.Load<Texture>("CupcakeForAddOn/"+GameManager.Instance.flavourNumber);
		cake.color = FlavourColors[GameManager.Instance.flavourNumber];
		GameManager.Instance.creamName = null;
		GameManager.Instance.plateName = "0";
	
		GameManager.Instance.currentlyClickedGem = null;
		preview.mainTexture=null;
		previouslyDeletedAddOn = null;
		notAllowed = true;

		GameManager.Instance.candyDecoration = null;
		GameManager.Instance.FruitDecoration = null;
		GameManager.Instance.sprinkleDecoration = null;
		GameManager.Instance.chocolateDecoration = null;

		// Each call hides the first child of the grid button of every unlocked item in one
		// category.
		InitializeCandiesArray();
		InitializeFruitsArray();
		InitializePlatesArray();
		InitializeCreamArray();
		InitializeSprinklesArray();
		InitializeChocolateArray();

		PanningObjects.SetActive(false);

	}

	/// <summary>
	/// itemName must be a numeric index string; int.Parse throws on anything else. All popups are
	/// closed first so only one is open; for example, "2" opens popUps[2] under the title
	/// popUpTitles[2] on top of popUpBg.
	/// </summary>
	public void OnClickTableItem(string itemName)
	{
		SoundManager.Instance.PlayButtonPlopSound ();
		int itemNumber = int.Parse(itemName);
		for (int i = 0; i < popUps.Length; i++) {
			popUps[i].SetActive(false);
		}
		popUpTitleTexture.mainTexture = popUpTitles[itemNumber];
		popUpTitleTexture.MakePixelPerfect();
			popUpBg.SetActive(true);
			popUps[itemNumber].SetActive(true);


	}


	/// <summary>
	/// /////////////Candy Functions////////////////////////
	/// </summary>

	public void InitializeCandiesArray()
	{
		// i advances for every key, locked or not, so grid slot i always matches the i-th key.
		// Only unlocked entries are changed, and nothing here shows a hidden child again.
		int i = 0;
		foreach(string key in GameManager.Instance.candyDictionary.Keys)
		{
			if(GameManager.Instance.candyDictionary[key].isLocked==false)
			{
				candiesInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
				
			}
			
			i++;
		}
	}
	/// <summary>
	/// /////////////Fruit Functions////////////////////////
	/// </summary>

	public void InitializeFruitsArray()
	{
		int i = 0;
		foreach(string key in GameManager.Instance.fruitDictionary.Keys)
		{
			if(GameManager.Instance.fruitDictionary[key].isLocked==false)
			{
				fruitsInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			
			i++;
		}
	}
	/// <summary>
	/// /////////////Plate Functions////////////////////////
	/// </summary>
	
	public void InitializePlatesArray()
	{
		int i = 0;
		foreach(string key in GameManager.Instance.platesDictionary.Keys)
		{
			if(GameManager.Instance.platesDictionary[key].isLocked==false)
			{
				platesInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}

			i++;
		}
	}

	/// <summary>
	/// /////////////Cream Functions////////////////////////
	/// </summary>

	public void InitializeCreamArray()
	{
		int i = 0;
		foreach(string key in GameManager.Instance.creamDictionary.Keys)
		{
			if(GameManager.Instance.creamDictionary[key].isLocked==false)
			{
				creamInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			
			i++;
		}
	}

	/// <summary>
	/// /////////////Sprinkle Functions////////////////////////
	/// </summary>

	public void InitializeSprinklesArray()
	{
		int i = 0;
		foreach(string key in GameManager.Instance.sprinkleDictionary.Keys)
		{
			if(GameManager.Instance.sprinkleDictionary[key].isLocked==false)
			{
				sprinkleInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			
			i++;
		}
	}

	/// <summary>
	/// /////////////Chocolate Functions////////////////////////
	/// </summary>

	public void InitializeChocolateArray()
	{
		int i = 0;
		// Chocolates come from chocolatesDictionary2, the same dictionary ChocolateItemsClick
		// reads, so grid order and lock state stay aligned.
		foreach(string key in GameManager.Instance.chocolatesDictionary2.Keys)
		{
			if(GameManager.Instance.chocolatesDictionary2[key].isLocked==false)
			{
				chocolatesInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			
			i++;
		}
	}

	/// <summary>
	/// Closes whichever popup is open along with its background, leaving every selection as it was.
	/// </summary>
	public void CrossButtonClick()
	{
		SoundManager.Instance.PlayButtonPlopSound ();
		for(int i=0;i<popUps.Length;i++)
		{
			popUps[i].SetActive(false);
		}
		popUpBg.SetActive(false);

	}
	
	/// <summary>
	/// Selects an add-on already on the cake. Its parent's name is used as the Resources folder, so
	/// each container must be named like its texture folder (Candies, Fruits, Sprinkles,
	/// Chocolate).
	/// </summary>
	public void ClickAddOn(GameObject addOn)
	{
		SoundManager.Instance.PlayButton2ClickSound ();
	this.PanningObjects.SetActive(true);
		Debug.Log (addOn.transform.parent.name);
		GameManager.Instance.currentlyClickedGem=addOn;
		preview.mainTexture = Resources.Load(addOn.transform.parent.name+"/"+GameManager.Instance.currentlyClickedGem.GetComponent<UITexture> ().mainTexture.name) as Texture;
		preview.MakePixelPerfect ();
		// The preview is sized pixel-perfect first and then set to 0.7 scale; every selection path
		// repeats these two steps in this order.
		preview.transform.localScale = new Vector3 (0.7f, 0.7f, 0f);
		notAllowed = false;
		

	}
	/// <summary>
	/// /////////////Candy Functions////////////////////////
	/// </summary>
	/// <param name="itemName">The item's name, or "bin".</param>
	public void CandyItemsClick(string itemName)
	{
		// The lookup runs before the bin check, so a name that is neither "bin" nor a key of
		// candyDictionary throws KeyNotFoundException here, before any popup is closed.
		if(itemName!="bin")
		{
			itemsToUnlock = GameManager.Instance.candyDictionary[itemName];
		}
		

		for(int i=0;i<popUps.Length;i++)
		{
			popUps[i].SetActive(false);
		}
		popUpBg.SetActive(false);
		if(itemName=="bin")
		{
			SoundManager.Instance.PlayTrashSound ();
			// Destroy is deferred until the end of the frame, so childCount stays the same through
			// this loop and every child is visited.
			for(int i=0;i<candyContainerParent.transform.childCount;i++)
			{
				Destroy(candyContainerParent.transform.GetChild(i).gameObject);
				
			}
			// With the container emptied there is nothing left to select, so the selection and
			// preview are cleared.
			GameManager.Instance.currentlyClickedGem = null;
			preview.mainTexture = null;
			this.PanningObjects.SetActive(false);
		}
		else if (GameManager.Instance.candyDictionary[itemName].isLocked == false) {
			this.PanningObjects.SetActive(true);
			SoundManager.Instance.PlayButton2ClickSound ();
			// The cap is ten per container. Below ten a new add-on is spawned; at ten, the tenth
			// child (index 9) takes the new texture instead. For example, with ten candies on the
			// cake, picking candy "3" turns child 9 into candy 3 and selects it.
			if (candyContainerParent.transform.childCount < 10) {

				CandyCreated = NGUITools.AddChild (candyContainerParent.gameObject, candy);

				// SetActive(true) makes the copy visible even when the template itself is
				// inactive.
				CandyCreated.SetActive (true);
				CandyCreated.GetComponent<UITexture> ().mainTexture = Resources.Load (("Candies" + "/" + itemName)) as Texture;
				CandyCreated.GetComponent<UITexture> ().MakePixelPerfect ();
				// The new add-on takes the next depth; for example, after depths 1 and 2 it gets
				// 3.
				CandyCreated.GetComponent<UITexture> ().depth = depthControler + 1;
				depthControler = CandyCreated.GetComponent<UITexture> ().depth;


				GameManager.Instance.currentlyClickedGem = CandyCreated;
				preview.mainTexture = Resources.Load (("Candies" + "/" + GameManager.Instance.currentlyClickedGem.GetComponent<UITexture> ().mainTexture.name)) as Texture;
				preview.MakePixelPerfect ();
				preview.transform.localScale = new Vector3 (0.7f, 0.7f, 0f);
				notAllowed = false;

			} else {
			


				// Replacing keeps child 9's depth and position, and depthControler does not
				// advance; only the texture and pixel size change.
				candyContainerParent.transform.GetChild (9).gameObject.GetComponent<UITexture> ().mainTexture = Resources.Load (("Candies" + "/" + itemName)) as Texture;
				candyContainerParent.transform.GetChild (9).gameObject.GetComponent<UITexture> ().MakePixelPerfect ();

				GameManager.Instance.currentlyClickedGem = candyContainerParent.transform.GetChild (9).gameObject;
				preview.mainTexture = Resources.Load (("Candies" + "/" + GameManager.Instance.currentlyClickedGem.GetComponent<UITexture> ().mainTexture.name)) as Texture;
				preview.MakePixelPerfect ();
				preview.transform.localScale = new Vector3 (0.7f, 0.7f, 0f);
				notAllowed = false;



			}

		} else {
			// For a locked item, the item, its category label and its texture go to
			// InAppPurchases, then the WatchVideoPopup panel is pushed; nothing is added to the
			// cake.
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Candy";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture> ("Candies" + "/" + itemName);
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
		
	}

	/// <summary>
	/// /////////////Fruit Functions////////////////////////
	/// </summary>
	/// <param name="itemName">The item's name, or "bin".</param>
	public void FruitsItemsClick(string itemName)
	{
		// Same lookup-before-bin rule as candies, against fruitDictionary.
		if(itemName!="bin")
		{
			itemsToUnlock = GameManager.Instance.fruitDictionary[itemName];
		}
		

		for(int i=0;i<popUps.Length;i++)
		{
			popUps[i].SetActive(false);
		}
		popUpBg.SetActive(false);
		if(itemName=="bin")
		{
			SoundManager.Instance.PlayTrashSound ();
			for(int i=0;i<fruitContainerParent.transform.childCount;i++)
			{
				Destroy(fruitContainerParent.transform.GetChild(i).gameObject);
				
			}
			GameManager.Instance.currentlyClickedGem = null;
			preview.mainTexture = null;
			this.PanningObjects.SetActive(false);
		}
		else if (GameManager.Instance.fruitDictionary[itemName].isLocked == false) {
			this.PanningObjects.SetActive(true);
			// Same ten-add-on cap as candies, counted separately on the fruit container.
			if (fruitContainerParent.transform.childCount < 10) {

				FruitCreated = NGUITools.AddChild (fruitContainerParent.gameObject, candy);

				FruitCreated.SetActive (true);
				FruitCreated.GetComponent<UITexture> ().mainTexture = Resources.Load (("Fruits" + "/" + itemName)) as Texture;
				FruitCreated.GetComponent<UITexture> ().MakePixelPerfect ();
				FruitCreated.GetComponent<UITexture> ().depth = depthControler + 1;
				depthControler = FruitCreated.GetComponent<UITexture> ().depth;


				GameManager.Instance.currentlyClickedGem = FruitCreated;
				preview.mainTexture = Resources.Load (("Fruits" + "/" + GameManager.Instance.currentlyClickedGem.GetComponent<UITexture> ().mainTexture.name)) as Texture;
				preview.MakePixelPerfect ();
				preview.transform.localScale = new Vector3 (0.7f, 0.7f, 0f);
				notAllowed = false;
			} else {
			


				fruitContainerParent.transform.GetChild (9).gameObject.GetComponent<UITexture> ().mainTexture = Resources.Load (("Fruits" + "/" + itemName)) as Texture;
				fruitContainerParent.transform.GetChild (9).gameObject.GetComponent<UITexture> ().MakePixelPerfect ();

				GameManager.Instance.currentlyClickedGem = fruitContainerParent.transform.GetChild (9).gameObject;
				preview.mainTexture = Resources.Load (("Fruits" + "/" + GameManager.Instance.currentlyClickedGem.GetComponent<UITexture> ().mainTexture.name)) as Texture;
				preview.MakePixelPerfect ();
				preview.transform.localScale = new Vector3 (0.7f, 0.7f, 0f);
				notAllowed = false;



			}

		} else {

			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Fruit";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture> ("Fruits" + "/" + itemName);

			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
		
	}



	/// <summary>
	/// Plates fill a single slot: a choice replaces the current texture and nothing is spawned.
	/// </summary>
	public void PlatesItemsClick(string itemName)
	{
		if(itemName!="bin")
		{
			itemsToUnlock = GameManager.Instance.platesDictionary[itemName];
		}
		// PanningObjects is hidden for every outcome here, because no stacked add-on gets
		// selected.
		this.PanningObjects.SetActive(false);
		for(int i=0;i<popUps.Length;i++)
		{
			popUps[i].SetActive(false);
		}
		popUpBg.SetActive(false);
		if(itemName=="bin")
		{
			SoundManager.Instance.PlayTrashSound ();
			// Bin clears both the stored plate name and the texture shown.
			GameManager.Instance.plateName=null;
			plate.mainTexture= null;
		} else if (GameManager.Instance.platesDictionary[itemName].isLocked == false) {
			SoundManager.Instance.PlayButton2ClickSound ();
			GameManager.Instance.plateName = itemName;
			Debug.Log ("plate");
			plate.mainTexture = Resources.Load (("Plates" + "/" + itemName)) as Texture;
			plate.MakePixelPerfect ();
		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Plate";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture> ("Plates" + "/" + itemName);

			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
		
	}

	/// <summary>
	/// /////////////Cream Functions////////////////////////
	/// </summary>
	/// <param name="itemName">The item's name, or "bin".</param>
	public void CreamItemsClick(string itemName)
	{
		// Cream is a single slot like plates; a name missing from creamDictionary throws here.
		if(itemName!="bin")
		{
			itemsToUnlock = GameManager.Instance.creamDictionary[itemName];
		}
		this.PanningObjects.SetActive(false);
		for(int i=0;i<popUps.Length;i++)
		{
			popUps[i].SetActive(false);
		}
		popUpBg.SetActive(false);
		if(itemName=="bin")
		{
			SoundManager.Instance.PlayTrashSound ();
			GameManager.Instance.creamName=null;
			cream.mainTexture= null;
		} else if (GameManager.Instance.creamDictionary[itemName].isLocked == false) {
			SoundManager.Instance.PlayButton2ClickSound ();

			// Example: "2" passes the first test and moves the cream to (-12,90,0); "5" moves it
			// to (-12,54,0); "3" to (-14,88,0). Any other name keeps the last position.
			if (itemName == "0" || itemName == "2" || itemName == "4") {
				cream.transform.localPosition = positionCream024;
			}
			if (itemName == "1" || itemName == "5") {
				cream.transform.localPosition = positionCream15;
			} else if (itemName == "3") {
			
				cream.transform.localPosition = positionCream3;
			}
			// creamName is set only for unlocked picks; bin and Start set it to null.
			GameManager.Instance.creamName = itemName;
			cream.mainTexture = Resources.Load (("Cream" + "/" + itemName)) as Texture;
			cream.MakePixelPerfect ();
		} else {
			
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Cream";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture> ("Cream" + "/" + itemName);

			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
		
	}




	/// <summary>
	/// /////////////Sprinkle Functions////////////////////////
	/// </summary>
	/// <param name="itemName">The item's name, or "bin".</param>
	public void SprinklesItemsClick(string itemName)
	{


		// Same flow as candies, using sprinkleDictionary, the Sprinkles folder and the sprinkle
		// container.
		if(itemName!="bin")
		{
			itemsToUnlock = GameManager.Instance.sprinkleDictionary[itemName];
		}
		for(int i=0;i<popUps.Length;i++)
		{
			popUps[i].SetActive(false);
		}
		popUpBg.SetActive(false);
		if(itemName=="bin")
		{
			SoundManager.Instance.PlayTrashSound ();
			for(int i=0;i<sprinkleContainerParent.transform.childCount;i++)
			{
				Destroy(sprinkleContainerParent.transform.GetChild(i).gameObject);

			}
			GameManager.Instance.currentlyClickedGem = null;
			preview.mainTexture = null;
			this.PanningObjects.SetActive(false);
		}
		else if (GameManager.Instance.sprinkleDictionary[itemName].isLocked == false) {
			this.PanningObjects.SetActive(true);
			SoundManager.Instance.PlayButton2ClickSound ();
			// Sprinkles have their own ten-add-on cap; at the cap, child 9 is retextured.
			if (sprinkleContainerParent.transform.childCount < 10) {

				sprinkleCreated = NGUITools.AddChild (sprinkleContainerParent.gameObject, candy);

				sprinkleCreated.SetActive (true);
				sprinkleCreated.GetComponent<UITexture> ().mainTexture = Resources.Load (("Sprinkles" + "/" + itemName)) as Texture;
				sprinkleCreated.GetComponent<UITexture> ().MakePixelPerfect ();
				sprinkleCreated.GetComponent<UITexture> ().depth = depthControler + 1;
				depthControler = sprinkleCreated.GetComponent<UITexture> ().depth;


				GameManager.Instance.currentlyClickedGem = sprinkleCreated;
				preview.mainTexture = Resources.Load (("Sprinkles" + "/" + GameManager.Instance.currentlyClickedGem.GetComponent<UITexture> ().mainTexture.name)) as Texture;
				preview.MakePixelPerfect ();
				preview.transform.localScale = new Vector3 (0.7f, 0.7f, 0f);
				notAllowed = false;




			} else {
			


				sprinkleContainerParent.transform.GetChild (9).gameObject.GetComponent<UITexture> ().mainTexture = Resources.Load (("Sprinkles" + "/" + itemName)) as Texture;
				sprinkleContainerParent.transform.GetChild (9).gameObject.GetComponent<UITexture> ().MakePixelPerfect ();

				GameManager.Instance.currentlyClickedGem = sprinkleContainerParent.transform.GetChild (9).gameObject;
				preview.mainTexture = Resources.Load (("Sprinkles" + "/" + GameManager.Instance.currentlyClickedGem.GetComponent<UITexture> ().mainTexture.name)) as Texture;
				preview.MakePixelPerfect ();
				preview.transform.localScale = new Vector3 (0.7f, 0.7f, 0f);
				notAllowed = false;
			}

		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Sprinkle";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture> ("Sprinkles" + "/" + itemName);

			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
		
	}





	/// <summary>
	/// /////////////Chocolate Functions////////////////////////
	/// </summary>
	/// <param name="itemName">The item's name, or "bin".</param>
	public void ChocolateItemsClick(string itemName)
	{
		// Same flow as candies, using chocolatesDictionary2, the Chocolate folder and the
		// chocolate container.
		if(itemName!="bin")
		{
			itemsToUnlock = GameManager.Instance.chocolatesDictionary2[itemName];
		}
		
		for(int i=0;i<popUps.Length;i++)
		{
			popUps[i].SetActive(false);
		}
		popUpBg.SetActive(false);
		if(itemName=="bin")
		{
			SoundManager.Instance.PlayTrashSound ();
			for(int i=0;i<chocolateContainerParent.transform.childCount;i++)
			{
				Destroy(chocolateContainerParent.transform.GetChild(i).gameObject);
				
			}

			GameManager.Instance.currentlyClickedGem = null;
			preview.mainTexture = null;
			this.PanningObjects.SetActive(false);
		}
		else if (GameManager.Instance.chocolatesDictionary2[itemName].isLocked == false) {
			SoundManager.Instance.PlayButton2ClickSound ();
			this.PanningObjects.SetActive(true);
			// Chocolates have their own ten-add-on cap; at the cap, child 9 is retextured.
			if (chocolateContainerParent.transform.childCount < 10) {

				chocolateCreated = NGUITools.AddChild (chocolateContainerParent.gameObject, candy);

				chocolateCreated.SetActive (true);
				chocolateCreated.GetComponent<UITexture> ().mainTexture = Resources.Load (("Chocolate" + "/" + itemName)) as Texture;
				chocolateCreated.GetComponent<UITexture> ().MakePixelPerfect ();
				chocolateCreated.GetComponent<UITexture> ().depth = depthControler + 1;
				depthControler = chocolateCreated.GetComponent<UITexture> ().depth;


				GameManager.Instance.currentlyClickedGem = chocolateCreated;
				preview.mainTexture = Resources.Load (("Chocolate" + "/" + GameManager.Instance.currentlyClickedGem.GetComponent<UITexture> ().mainTexture.name)) as Texture;
				preview.MakePixelPerfect ();
				preview.transform.localScale = new Vector3 (0.7f, 0.7f, 0f);
				notAllowed = false;



			} else {
			


				chocolateContainerParent.transform.GetChild (9).gameObject.GetComponent<UITexture> ().mainTexture = Resources.Load (("Chocolate" + "/" + itemName)) as Texture;
				chocolateContainerParent.transform.GetChild (9).gameObject.GetComponent<UITexture> ().MakePixelPerfect ();

				GameManager.Instance.currentlyClickedGem = chocolateContainerParent.transform.GetChild (9).gameObject;
				preview.mainTexture = Resources.Load (("Chocolate" + "/" + GameManager.Instance.currentlyClickedGem.GetComponent<UITexture> ().mainTexture.name)) as Texture;
				preview.MakePixelPerfect ();
				preview.transform.localScale = new Vector3 (0.7f, 0.7f, 0f);
				notAllowed = false;



			}

		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Chocolate";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture> ("Chocolate" + "/" + itemName);
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
		
	}
	
	/// <summary>
	/// Waits for the end of the frame so rendering has finished before ReadPixels copies from the
	/// active render target. The rectangle starts at the screen origin and spans the panel's size
	/// rounded up; for example, a 1023.5 x 767.2 panel gives 1024 x 768. Apply uploads the pixels,
	/// and the result stays in tex for callEating.
	/// </summary>
	private IEnumerator captureScreen()
	{
		yield return new WaitForEndOfFrame();
		var width = GetComponent<UIPanel>().width;
		var height = GetComponent<UIPanel>().height;
		tex = new Texture2D(Mathf.CeilToInt(width), Mathf.CeilToInt(height), TextureFormat.ARGB32, false);
		tex.ReadPixels(new Rect(0, 0, Mathf.CeilToInt(width), Mathf.CeilToInt(height)), 0, 0);
		tex.Apply();
	}

	/// <summary>
	/// Objects are switched and tweens enabled first, so the capture at this frame's end includes
	/// those changes. callEating runs 0.1 s later, at least one frame on, so tex is already filled
	/// by then.
	/// </summary>
	public void OnNextButtonClicked()
	{
		
		foreach (var item in itemToTurnOff) {
			item.SetActive (false);
		}

		foreach (var item in itemToTurnOn) {
			item.SetActive (true);
		}

		foreach (var item in TweenPosToTurnOn) {
			item.enabled = true;
		}
		foreach (var item in TweenScalToTurnOn) {
			item.enabled = true;
		}

		StartCoroutine(captureScreen());
		SoundManager.Instance.PlayButtonClickSound ();
		Invoke ("callEating", 0.1f);
		
	}

	private void callEating()
	{
		// Any earlier copy in GameManager is destroyed before it is replaced. Instantiate copies
		// tex, then the original is destroyed, so only GameManager's copy remains.
		if (GameManager.Instance.cupcakeImage != null) {
			Destroy (GameManager.Instance.cupcakeImage);
		}
		GameManager.Instance.cupcakeImage = Instantiate (tex);
		Destroy (tex);


		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.EatingPanel);


	}




	/// <summary>
	/// Deletes the selected add-on and selects the last remaining child of the same container.
	/// Example: with three candies, deleting one leaves two, so child 1 becomes selected; deleting
	/// the only one closes the preview and sets notAllowed.
	/// </summary>
	public void PannningDeleteButton()
	{
		if (notAllowed == false) {
			if (GameManager.Instance.currentlyClickedGem.transform.parent.transform.childCount > 0) {
				SoundManager.Instance.PlayTrashSound ();
				previouslyDeletedAddOn = GameManager.Instance.currentlyClickedGem.transform.parent.gameObject;
				// DestroyImmediate removes the object at once, so the childCount read next already
				// excludes it. A deferred Destroy would still count it, and GetChild could hand
				// back the object being deleted.
				DestroyImmediate (GameManager.Instance.currentlyClickedGem.gameObject);
				// (childCount - 1) > -1 is the same as childCount > 0.
				if ((previouslyDeletedAddOn.transform.childCount - 1) > -1) {
					int previousObjectInt = previouslyDeletedAddOn.transform.childCount - 1;
					GameManager.Instance.currentlyClickedGem = previouslyDeletedAddOn.transform.GetChild (previousObjectInt).gameObject;
					// As in ClickAddOn, the parent's name serves as the Resources folder for the
					// preview texture.
					preview.mainTexture = Resources.Load (GameManager.Instance.currentlyClickedGem.transform.parent.name + "/" + GameManager.Instance.currentlyClickedGem.GetComponent<UITexture> ().mainTexture.name) as Texture;
					preview.MakePixelPerfect ();
					preview.transform.localScale = new Vector3 (0.7f, 0.7f, 0f);
					notAllowed = false;
				} else {
					preview.mainTexture = null;
					notAllowed = true;
					this.PanningObjects.SetActive (false);
				}
			} else {
				this.PanningObjects.SetActive (false);
			}
		}
		
	}

	/// <summary>
	/// Screen capture written by captureScreen and read, copied and destroyed by callEating.
	/// </summary>
	private Texture2D tex;

	/// <summary>
	/// Reruns every grid setup. It only hides children of entries that are now unlocked and never
	/// shows any again.
	/// </summary>
	private void UpdateUIChanges()
	{
		InitializeCandiesArray();
		InitializeFruitsArray();
		InitializePlatesArray();
		InitializeCreamArray();
		InitializeSprinklesArray();
		InitializeChocolateArray();
	}

}
