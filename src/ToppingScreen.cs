/*
 * Drives the toppings step of building a pizza. On Start it places and loads the base, sauce and
 * cheese textures for the chosen character, clears every topping choice stored on GameManager, and
 * hides the lock icons of unlocked categories. Each topping button looks up its category in
 * GameManager.categoriesList by a fixed key. A locked category hands the item, a label and a
 * preview texture to InAppPurchases and pushes the WatchVideoPopup state. An unlocked one shows
 * the next of four texture variants and records that variant's index on GameManager. OnNextButton
 * moves on to the cooking screen.
 */
using UnityEngine;

public class ToppingScreen : BasePanel {

	/// <summary>
	/// Category most recently looked up by a topping button; when it is locked, this same object is
	/// handed to InAppPurchases.
	/// </summary>
	private BaseItem itemToUnlock;

	/// <summary>
	/// Category buttons, matched by position to the keys of GameManager.categoriesList, with child
	/// 0 of each holding the lock symbol; there must be at least as many entries as the list has
	/// keys.
	/// </summary>
	public GameObject[] categories;
	public UITexture pizzaBase;
	public UITexture pizzaSauce;
	public UITexture cheese;

	public UITexture capsicum;
	public UITexture tomatoes;
	public UITexture mushroom;
	public UITexture olives;
	public UITexture corn;
	public UITexture pineapple;
	public UITexture meat;
	/// <summary>
	/// Per-topping variant counters: a button shows the variant with the current number, then
	/// advances it, wrapping after 3 so the values stay in 0..3.
	/// </summary>
	int sauceNumber;
	int cheeseNumber;
	int capsicumNumber;
	int tomatoesNumber;
	int mushroomNumber;
	int olivesNumber;
	int cornNumber;
	int pineappleNumber;
	int meatNumber;

	// Use this for initialization
	void Start () {
		GoogleAnalytics.LogScreenView ("Toppings Scene");

		// The cheese offset depends on the character; for a characterNumber other than 0 to 3, the
		// cheese keeps its scene position.
		if (GameManager.Instance.characterNumber == 0 ) 
			cheese.transform.localPosition = new Vector3 (0f, 10f, 0f);
		else if (GameManager.Instance.characterNumber == 1 ) 
		{	
			cheese.transform.localPosition = new Vector3 (14f, 63f, 0f);
		}
		else if (GameManager.Instance.characterNumber == 2 ) 
		{	
			cheese.transform.localPosition = new Vector3 (0f, 21f, 0f);
		}
		else if (GameManager.Instance.characterNumber == 3 ) 
		{	
			cheese.transform.localPosition = new Vector3 (0f, 8f, 0f);
		}

		// Textures load from Resources folders keyed by character number, so character 2 gives
		// "Topping/2/base"; MakePixelPerfect then sizes each widget to its texture.
		pizzaBase.mainTexture = Resources.Load<Texture> ("Topping/"+ GameManager.Instance.characterNumber + "/base");
		pizzaBase.MakePixelPerfect ();

		// The sauce file name comes from GameManager.sauceName, which is set before this screen
		// opens.
		pizzaSauce.mainTexture =Resources.Load<Texture> ("SauceItems/"+ GameManager.Instance.characterNumber + "/" + GameManager.Instance.sauceName);
		pizzaSauce.MakePixelPerfect ();

		cheese.mainTexture = Resources.Load<Texture> ("SauceItems/"+ GameManager.Instance.characterNumber + "/cheese");
		cheese.MakePixelPerfect ();

		// Counters restart at variant 0 each time the screen starts.
		sauceNumber = 0;
		cheeseNumber = 0;
		capsicumNumber = 0;
		tomatoesNumber = 0;
		mushroomNumber = 0;
		olivesNumber = 0;
		cornNumber = 0;
		pineappleNumber = 0;
		meatNumber = 0;

		//set to null after each round
		GameManager.Instance.capsicumName = null;
		GameManager.Instance.tomatoName = null;
		GameManager.Instance.mushroomsName = null;
		GameManager.Instance.olivesName = null;
		GameManager.Instance.cornName = null;
		GameManager.Instance.pineapleName = null;
		GameManager.Instance.meatName = null;

		// Runs after the resets so the lock icons match the current unlock state when the screen
		// appears.
		InitializeCategoriesArray ();
	}

	#region Locking and unlocking stuff

	// hides the lock symbol on the unlocked categories
	public void InitializeCategoriesArray()
	{
		// i is the position in categories and advances for every key, locked or not, so the n-th
		// key in the dictionary's enumeration order pairs with categories[n]. This only hides
		// locks; it never shows one again.
		int i = 0;
		foreach (string key in GameManager.Instance.categoriesList.Keys) 
		{
			if (!GameManager.Instance.categoriesList[key].isLocked) 
			{
				categories [i].transform.GetChild (0).gameObject.SetActive (false);
			}
			i++;
		}
	}
	#endregion

	#region Toppings Buttons
	/// <summary>
	/// All topping buttons share one pattern: capsicum uses key "0", then tomato "1", mushrooms
	/// "2", olives "3", corn "4", pineapple "5" and meat "6".
	/// </summary>
	public void OnCapsicumButton()
	{
		SoundManager.Instance.PlayButton1ClickSound();

		itemToUnlock = GameManager.Instance.categoriesList["0"];

		// Locked: InAppPurchases receives the item, its label and variant 0 as a preview;
		// WatchVideoPopup reads the label and texture in its Start.
		if (itemToUnlock.isLocked)
		{
			InAppPurchases.Instance.itemToUnlock = itemToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Capsicum";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture>("Topping/"+ GameManager.Instance.characterNumber + "/capsicum/0");
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
		else
		{
			// Unlocked: show the current variant and record its index before advancing. For
			// example, with capsicumNumber 3 the texture "capsicum/3" is shown, capsicumName
			// becomes "3", and the counter goes to 4 and wraps to 0.
			capsicum.gameObject.SetActive (true);
			capsicum.mainTexture = Resources.Load<Texture>("Topping/"+ GameManager.Instance.characterNumber + "/capsicum/" + capsicumNumber);
			capsicum.MakePixelPerfect();
			GameManager.Instance.capsicumName = capsicumNumber.ToString();

			//animate
			capsicum.gameObject.GetComponent<TweenScale>().ResetToBeginning();
			capsicum.gameObject.GetComponent<TweenScale>().PlayForward();
			EmitShineParticles.Instance.EmitTheParticles();

			capsicumNumber++;

			if (capsicumNumber > 3)
				capsicumNumber = 0;
		}
	}

	/// <summary>
	/// Same flow as capsicum, for category "1".
	/// </summary>
	public void OnTomatoButton()
	{
		SoundManager.Instance.PlayButton1ClickSound();

		itemToUnlock = GameManager.Instance.categoriesList["1"];

		if (itemToUnlock.isLocked)
		{
			InAppPurchases.Instance.itemToUnlock = itemToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Tomatoes";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture>("Topping/"+ GameManager.Instance.characterNumber + "/tomatoes/0");
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
		else
		{
			tomatoes.gameObject.SetActive (true);
			tomatoes.mainTexture = Resources.Load<Texture>("Topping/"+ GameManager.Instance.characterNumber + "/tomatoes/" + tomatoesNumber);
			tomatoes.MakePixelPerfect();
			GameManager.Instance.tomatoName = tomatoesNumber.ToString();

			//animate
			tomatoes.gameObject.GetComponent<TweenScale>().ResetToBeginning();
			tomatoes.gameObject.GetComponent<TweenScale>().PlayForward();
			EmitShineParticles.Instance.EmitTheParticles();

			tomatoesNumber++;

			if (tomatoesNumber > 3)
				tomatoesNumber = 0;
		}
	}

	/// <summary>
	/// Same flow, for category "2"; the Debug.Log prints the texture path about to be loaded.
	/// </summary>
	public void OnMushroomsButton()
	{
		SoundManager.Instance.PlayButton1ClickSound();

		itemToUnlock = GameManager.Instance.categoriesList["2"];

		if (itemToUnlock.isLocked)
		{
			InAppPurchases.Instance.itemToUnlock = itemToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Mashrooms";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture>("Topping/"+ GameManager.Instance.characterNumber + "/Mashrooms/0");
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
		else
		{
			mushroom.gameObject.SetActive (true);
			Debug.Log("Topping/"+ GameManager.Instance.characterNumber + "/Mashrooms/" + mushroomNumber);
			mushroom.mainTexture = Resources.Load<Texture>("Topping/"+ GameManager.Instance.characterNumber + "/Mashrooms/" + mushroomNumber);
			mushroom.MakePixelPerfect();
			GameManager.Instance.mushroomsName = mushroomNumber.ToString();

			//animate
			mushroom.gameObject.GetComponent<TweenScale>().ResetToBeginning();
			mushroom.gameObject.GetComponent<TweenScale>().PlayForward();
			EmitShineParticles.Instance.EmitTheParticles();

			mushroomNumber++;

			if (mushroomNumber > 3)
				mushroomNumber = 0;
		}
	}

	/// <summary>
	/// Same flow, for category "3".
	/// </summary>
	public void OnOlivesButton()
	{
		SoundManager.Instance.PlayButton1ClickSound();

		itemToUnlock = GameManager.Instance.categoriesList["3"];

		if (itemToUnlock.isLocked)
		{
			InAppPurchases.Instance.itemToUnlock = itemToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Olives";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture>("Topping/"+ GameManager.Instance.characterNumber + "/olives/0");
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
		else
		{
			olives.gameObject.SetActive (true);
			olives.mainTexture = Resources.Load<Texture>("Topping/"+ GameManager.Instance.characterNumber + "/olives/" + olivesNumber);
			olives.MakePixelPerfect();
			GameManager.Instance.olivesName = olivesNumber.ToString();

			//animate
			olives.gameObject.GetComponent<TweenScale>().ResetToBeginning();
			olives.gameObject.GetComponent<TweenScale>().PlayForward();
			EmitShineParticles.Instance.EmitTheParticles();

			olivesNumber++;

			if (olivesNumber > 3)
				olivesNumber = 0;
		}
	}

	/// <summary>
	/// Same flow, for category "4".
	/// </summary>
	public void OnCornButton()
	{
		SoundManager.Instance.PlayButton1ClickSound();

		itemToUnlock = GameManager.Instance.categoriesList["4"];

		if (itemToUnlock.isLocked)
		{
			InAppPurchases.Instance.itemToUnlock = itemToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Corns";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture>("Topping/"+ GameManager.Instance.characterNumber + "/corn/0");
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
		else
		{
			corn.gameObject.SetActive (true);
			corn.mainTexture = Resources.Load<Texture>("Topping/"+ GameManager.Instance.characterNumber + "/corn/" + cornNumber);
			corn.MakePixelPerfect();
			GameManager.Instance.cornName = cornNumber.ToString();

			//animate
			corn.gameObject.GetComponent<TweenScale>().ResetToBeginning();
			corn.gameObject.GetComponent<TweenScale>().PlayForward();
			EmitShineParticles.Instance.EmitTheParticles();

			cornNumber++;

			if (cornNumber > 3)
				cornNumber = 0;
		}
	}

	/// <summary>
	/// Same flow, for category "5"; the stored name goes to GameManager.pineapleName.
	/// </summary>
	public void OnPineapleButton()
	{
		SoundManager.Instance.PlayButton1ClickSound();

		itemToUnlock = GameManager.Instance.categoriesList["5"];

		if (itemToUnlock.isLocked)
		{
			InAppPurchases.Instance.itemToUnlock = itemToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Pineapple";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture>("Topping/"+ GameManager.Instance.characterNumber + "/pineapple/0");
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
		else
		{
			pineapple.gameObject.SetActive (true);
			pineapple.mainTexture = Resources.Load<Texture>("Topping/"+ GameManager.Instance.characterNumber + "/pineapple/" + pineappleNumber);
			pineapple.MakePixelPerfect();
			GameManager.Instance.pineapleName = pineappleNumber.ToString();

			//animate
			pineapple.gameObject.GetComponent<TweenScale>().ResetToBeginning();
			pineapple.gameObject.GetComponent<TweenScale>().PlayForward();
			EmitShineParticles.Instance.EmitTheParticles();

			pineappleNumber++;

			if (pineappleNumber > 3)
				pineappleNumber = 0;
		}
	}

	/// <summary>
	/// Same flow, for category "6".
	/// </summary>
	public void OnMeatButton()
	{
		SoundManager.Instance.PlayButton1ClickSound();

		itemToUnlock = GameManager.Instance.categoriesList["6"];

		if (itemToUnlock.isLocked)
		{
			InAppPurchases.Instance.itemToUnlock = itemToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Meat";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture>("Topping/"+ GameManager.Instance.characterNumber + "/meat/0");
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
		else
		{
			meat.gameObject.SetActive (true);
			meat.mainTexture = Resources.Load<Texture>("Topping/"+ GameManager.Instance.characterNumber + "/meat/"  + meatNumber);
			meat.MakePixelPerfect();
			GameManager.Instance.meatName = meatNumber.ToString();

			//animate
			meat.gameObject.GetComponent<TweenScale>().ResetToBeginning();
			meat.gameObject.GetComponent<TweenScale>().PlayForward();
			EmitShineParticles.Instance.EmitTheParticles();

			meatNumber++;

			if (meatNumber > 3)
				meatNumber = 0;
		}
	}

	#endregion

	#region Other
	/// <summary>
	/// Sets the passed object's local scale to (1, 1, 1) whatever its current scale is.
	/// </summary>
	public void ScaleDownGridItem(GameObject item)
	{
		item.transform.localScale = new Vector3 (1, 1, 1);
	}

	/// <summary>
	/// Pushes the CookingScreen state; the topping indices stored on GameManager remain the last
	/// variants shown.
	/// </summary>
	public void OnNextButton()
	{
		SoundManager.Instance.PlayButton1ClickSound();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.CookingScreen);
	}

	/// <summary>
	/// Updates the UI changes.
	/// </summary>
	public void UpdateUIChanges()
	{
		// Re-applies lock hiding, so categories unlocked since Start lose their lock icon.
		InitializeCategoriesArray ();
	}

	#endregion
}
