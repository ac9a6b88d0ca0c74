/*
 * Builds one dictionary of BaseItem per item kind when the component wakes, calling one
 * DataProvider getter for each kind. Each dictionary goes both into its public field and into a
 * private list. That list lets UnlockAllItems clear the isLocked flag of every item of every kind
 * in one pass. All catalogue fields are null until Awake has run, so code that reads them must run
 * after this component's Awake. ShowMoreApps only passes the scene-set URL to Application.OpenURL.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the item catalogues, read once from DataProvider, and the choices each screen passes on to
/// the next.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public string moreAppsURL;									//store page of the maker's other apps, set in the scene

	//catalogues
	public Dictionary<string, BaseItem> gamesDictionary;
	/// <summary>
	/// Each catalogue field is null until Awake assigns it. It then holds the very dictionary
	/// DataProvider returned, not a copy. If a new dictionary is assigned to one of these fields
	/// later, UnlockAllItems does not see it, because it walks the references captured in
	/// catalogues during Awake.
	/// </summary>
	public Dictionary<string, BaseItem> foodDictionary;
	public Dictionary<string, BaseItem> marshmallowsDictionary;
	public Dictionary<string, BaseItem> biscuitsDictionary;
	public Dictionary<string, BaseItem> chocolatesDictionary;
	public Dictionary<string, BaseItem> iceCreamsDictionary;
	public Dictionary<string, BaseItem> chocolateToppingsDictionary;
	public Dictionary<string, BaseItem> addonsDictionary;
	public Dictionary<string, BaseItem> shoesDictionary;
	public Dictionary<string, BaseItem> shirtsDictionary;
	public Dictionary<string, BaseItem> shortsDictionary;
	public Dictionary<string, BaseItem> hairDictionary;
	public Dictionary<string, BaseItem> fruitsDictionary;
	public Dictionary<string, BaseItem> glassDictionary;
	public Dictionary<string, BaseItem> umbrellaDictionary;
	public Dictionary<string, BaseItem> glassFruitDictionary;
	public Dictionary<string, BaseItem> strawDictionary;
	public Dictionary<string, BaseItem> powderDictionary;
	public Dictionary<string, BaseItem> burgerDictionary;
	public Dictionary<string, BaseItem> CupCakeDictionary;
	public Dictionary<string, BaseItem> friesDictionary;
	public Dictionary<string, BaseItem> DecorationDictionary;
	public Dictionary<string, BaseItem> candyDictionary;
	/// <summary>
	/// fruitDictionary is filled by GetFruitDictionary. That is a different getter from the
	/// GetFruitsDictionary behind fruitsDictionary, so the two fields are not the same catalogue.
	/// </summary>
	public Dictionary<string, BaseItem> fruitDictionary;
	public Dictionary<string, BaseItem> platesDictionary;
	public Dictionary<string, BaseItem> creamDictionary;
	public Dictionary<string, BaseItem> sprinkleDictionary;
	/// <summary>
	/// chocolatesDictionary2 is filled by GetChocolateDictionary, not by the
	/// GetChocolatesDictionary behind chocolatesDictionary.
	/// </summary>
	public Dictionary<string, BaseItem> chocolatesDictionary2;
	/// <summary>
	/// addOnsDictionary differs from addonsDictionary only in case. It is filled by
	/// GetAddOnsDictionary, not by GetaddonsDictionary.
	/// </summary>
	public Dictionary<string, BaseItem> addOnsDictionary;
	public Dictionary<string, BaseItem> juicesDictionary;
	public Dictionary<string, BaseItem> steakesDictionary;
	/// <summary>
	/// shapesList and categoriesList are dictionaries like the rest, despite their names. Both are
	/// registered in catalogues, so UnlockAllItems unlocks them too.
	/// </summary>
	public Dictionary<string, BaseItem> shapesList;
	public Dictionary<string, BaseItem> categoriesList;

	//choices passed between screens
	public int characterNumber;
	public int fruitNumber;
	public int flavourNumber;
	public int selectedIndex;
	public int NumberOfEggs;
	public int NumberOfSlices;
	public int sliceNumber;
	public bool Cafe_Played, Mall_Played, Salon_Played;
	public bool onUnlockCharacterClicked;
	public bool OnState, baked, notBaked, burned;
	public string glassName, umbrellaName, glassFruitName, strawName, powderName;
	public string juices, addOns;
	public string burgerName, cupCakeName, friesName, bbqName;
	public string sauceName, capsicumName, tomatoName, mushroomsName, olivesName, cornName, pineapleName, meatName;
	public string plateName, creamName;
	public string candyDecoration, FruitDecoration, sprinkleDecoration, chocolateDecoration;
	public GameObject currentlyClickedGem;
	public Texture2D cupcakeImage;

	//the pet the spa shows: read there, set in the scene
	public int CharacterNumber;

	/// <summary>
	/// Lists every catalogue in the order Awake reads them, and is filled only through Catalogue.
	/// It is initialised with the field, so it already exists when Awake starts adding to it.
	/// </summary>
	private List<Dictionary<string, BaseItem>> catalogues = new List<Dictionary<string, BaseItem>> ();

	/// <summary>
	/// Calls each getter once, in field order. If a getter throws, the rest of Awake does not run,
	/// and every later catalogue stays null and unregistered.
	/// </summary>
	private void Awake ()
	{
		gamesDictionary = Catalogue (DataProvider.GetGamessDictionary ());
		foodDictionary = Catalogue (DataProvider.GetFoodDictionary ());
		marshmallowsDictionary = Catalogue (DataProvider.GetMarshmallowsDictionary ());
		biscuitsDictionary = Catalogue (DataProvider.GetBiscuitsDictionary ());
		chocolatesDictionary = Catalogue (DataProvider.GetChocolatesDictionary ());
		iceCreamsDictionary = Catalogue (DataProvider.GetIceCreamsDictionary ());
		chocolateToppingsDictionary = Catalogue (DataProvider.GetChocolateToppingsDictionary ());
		addonsDictionary = Catalogue (DataProvider.GetaddonsDictionary ());
		shoesDictionary = Catalogue (DataProvider.GetShoesDictionary ());
		shirtsDictionary = Catalogue (DataProvider.GetShirtsDictionary ());
		shortsDictionary = Catalogue (DataProvider.GetShortsDictionary ());
		hairDictionary = Catalogue (DataProvider.GetHairDictionary ());
		fruitsDictionary = Catalogue (DataProvider.GetFruitsDictionary ());
		glassDictionary = Catalogue (DataProvider.GetGlassDictionary ());
		umbrellaDictionary = Catalogue (DataProvider.GetUmbrelaaDictionary ());
		glassFruitDictionary = Catalogue (DataProvider.GetGlassFruitDictionary ());
		strawDictionary = Catalogue (DataProvider.GetStrawsDictionary ());
		powderDictionary = Catalogue (DataProvider.GetPowderDictionary ());
		burgerDictionary = Catalogue (DataProvider.GetBurgerDictionary ());
		CupCakeDictionary = Catalogue (DataProvider.GetCupCakeDictionary ());
		friesDictionary = Catalogue (DataProvider.GetFriesDictionary ());
		DecorationDictionary = Catalogue (DataProvider.GetDecorationCategoryDictionary ());
		candyDictionary = Catalogue (DataProvider.GetCandyDictionary ());
		fruitDictionary = Catalogue (DataProvider.GetFruitDictionary ());
		platesDictionary = Catalogue (DataProvider.GetplatesDictionary ());
		creamDictionary = Catalogue (DataProvider.GetCreamDictionary ());
		sprinkleDictionary = Catalogue (DataProvider.GetSprinklyDictionary ());
		chocolatesDictionary2 = Catalogue (DataProvider.GetChocolateDictionary ());
		addOnsDictionary = Catalogue (DataProvider.GetAddOnsDictionary ());
		juicesDictionary = Catalogue (DataProvider.GetJuicesDictionary ());
		steakesDictionary = Catalogue (DataProvider.GetSteakesDictionary ());
		shapesList = Catalogue (DataProvider.GetShapesDictionary ());
		categoriesList = Catalogue (DataProvider.GetCategoriesDictionary ());
	}

	/// <summary>
	/// Records the dictionary in catalogues and returns it unchanged, so one call both fills the
	/// field and registers it. A null result is recorded as well, and UnlockAllItems then throws
	/// when it reaches it. A dictionary returned by two getters is recorded twice; unlocking it
	/// twice changes nothing.
	/// </summary>
	private Dictionary<string, BaseItem> Catalogue (Dictionary<string, BaseItem> items)
	{
		catalogues.Add (items);
		return items;
	}

	//unlock every item of every catalogue
	public void UnlockAllItems ()
	{
		// Only the isLocked field of each item is written, so no dictionary is changed while it is
		// being enumerated. An item that sits in two catalogues is simply cleared twice. The
		// change lives only in the BaseItem objects; nothing here stores it.
		foreach (Dictionary<string, BaseItem> items in catalogues)
			foreach (BaseItem item in items.Values)
				item.isLocked = false;
	}

	//open the store page of the other apps
	public void ShowMoreApps ()
	{
		Application.OpenURL (moreAppsURL);
	}
}
