/*
 * Builds fixed catalogues of customisation items as string-keyed dictionaries. There is one static
 * method per item group, and the section comments gather them into salon, drinks, steaks, cakes,
 * candy corner and ice cream sets. Each method creates a new Dictionary, fills it with BaseItem
 * entries through Add and returns it, so calls share no state and a caller can change its copy
 * without affecting later results. Every entry in the file passes CurrencyType.Default and 0 as
 * the third and fourth constructor arguments, so entries differ only by key, name and the final
 * bool. The methods can be called in any order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The class is static and caches nothing, so each getter allocates a new dictionary and new
/// BaseItem objects on every call; a caller that reads a group often can keep its own reference.
/// Lookups go by string key, so an int slot must be converted first: slot 3 becomes "3", while a
/// padded "03" finds nothing.
/// </summary>
public static class DataProvider {
    
    //Salon Customisation
    public static Dictionary<string, BaseItem> GetGamessDictionary() {
        // Three entries keyed "1" to "3", all passing false last. Keys in this method and the
        // salon methods after it start at "1", so a lookup with "0" throws KeyNotFoundException
        // through the indexer, or returns false through TryGetValue.
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        // Using Add rather than the indexer means a repeated key, such as a second "1", throws
        // ArgumentException when the method runs instead of silently replacing the first item.
        dictionaryItem.Add("1", new BaseItem("1", "Cafe", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Mall", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Salon", BaseItem.CurrencyType.Default, 0, false));
        // The caller gets the only reference to this new dictionary, because the method keeps
        // nothing after returning it.
        return dictionaryItem;
    }
    
    /// <summary>
    /// Four entries: "1" and "2" pass false as the last argument and "3" and "4" pass true, so a
    /// caller filtering on that flag sees a two and two split.
    /// </summary>
    public static Dictionary<string, BaseItem> GetFoodDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        // The same key text is passed both as the dictionary key and as the first constructor
        // argument, so the item found at "1" was also built with "1".
        dictionaryItem.Add("1", new BaseItem("1", "Cup Cake", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Steak", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Pizza", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("4", new BaseItem("4", "Drinks", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    /// <summary>
    /// Five entries keyed "1" to "5" that all share the name Marshmallow, so only the key tells the
    /// items apart; every one passes false last.
    /// </summary>
    public static Dictionary<string, BaseItem> GetMarshmallowsDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("1", new BaseItem("1", "Marshmallow", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Marshmallow", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Marshmallow", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Marshmallow", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("5", new BaseItem("5", "Marshmallow", BaseItem.CurrencyType.Default, 0, false));
        return dictionaryItem;
    }

    /// <summary>
    /// Seven entries keyed "1" to "7", all named Biscuit and all false, so Count on the returned
    /// dictionary is 7 until the caller changes it.
    /// </summary>
    public static Dictionary<string, BaseItem> GetBiscuitsDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("1", new BaseItem("1", "Biscuit", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Biscuit", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Biscuit", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Biscuit", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("5", new BaseItem("5", "Biscuit", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("6", new BaseItem("6", "Biscuit", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("7", new BaseItem("7", "Biscuit", BaseItem.CurrencyType.Default, 0, false));
        return dictionaryItem;
    }

    /// <summary>
    /// Five Chocolate entries keyed from "1", all false. GetChocolateDictionary further down is a
    /// separate set of six entries keyed from "0" with a lowercase name, so the two methods cannot
    /// stand in for each other.
    /// </summary>
    public static Dictionary<string, BaseItem> GetChocolatesDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("1", new BaseItem("1", "Chocolate", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Chocolate", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Chocolate", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Chocolate", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("5", new BaseItem("5", "Chocolate", BaseItem.CurrencyType.Default, 0, false));
        return dictionaryItem;
    }

    /// <summary>
    /// Six Ice Cream entries keyed "1" to "6", all passing false last.
    /// </summary>
    public static Dictionary<string, BaseItem> GetIceCreamsDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("1", new BaseItem("1", "Ice Cream", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Ice Cream", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Ice Cream", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Ice Cream", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("5", new BaseItem("5", "Ice Cream", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("6", new BaseItem("6", "Ice Cream", BaseItem.CurrencyType.Default, 0, false));
        return dictionaryItem;
    }

    /// <summary>
    /// Five Chocolate Topping entries keyed "1" to "5", all false; the name contains a space, so
    /// any caller that compares names must match it exactly.
    /// </summary>
    public static Dictionary<string, BaseItem> GetChocolateToppingsDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("1", new BaseItem("1", "Chocolate Topping", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Chocolate Topping", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Chocolate Topping", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Chocolate Topping", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("5", new BaseItem("5", "Chocolate Topping", BaseItem.CurrencyType.Default, 0, false));
        return dictionaryItem;
    }

    /// <summary>
    /// Five Addon entries keyed "1" to "5", all false. GetAddOnsDictionary in the ice cream section
    /// differs in letter case, item name, key base and size: it has four entries keyed from "0",
    /// two of them true. Callers must pick the intended one by its exact method name.
    /// </summary>
    public static Dictionary<string, BaseItem> GetaddonsDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("1", new BaseItem("1", "Addon", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Addon", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Addon", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Addon", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("5", new BaseItem("5", "Addon", BaseItem.CurrencyType.Default, 0, false));
        return dictionaryItem;
    }

    /// <summary>
    /// Six Dress entries: "1" to "3" pass false and "4" to "6" pass true, so the true items fill
    /// the upper half of the key range.
    /// </summary>
    public static Dictionary<string, BaseItem> GetDressesDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("1", new BaseItem("1", "Dress", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Dress", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Dress", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Dress", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "Dress", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("6", new BaseItem("6", "Dress", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }
    /// <summary>
    /// Seven Shoe entries: the first four keys pass false and "5" to "7" pass true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetShoesDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("1", new BaseItem("1", "Shoe", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Shoe", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Shoe", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Shoe", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("5", new BaseItem("5", "Shoe", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("6", new BaseItem("6", "Shoe", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("7", new BaseItem("7", "Shoe", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    /// <summary>
    /// Seven Shirt entries split into three false ("1" to "3") and four true ("4" to "7"). That is
    /// one more true entry than GetShortsDictionary, even though both sets have seven entries.
    /// </summary>
    public static Dictionary<string, BaseItem> GetShirtsDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("1", new BaseItem("1", "Shirt", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Shirt", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Shirt", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Shirt", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "Shirt", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("6", new BaseItem("6", "Shirt", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("7", new BaseItem("7", "Shirt", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }
    /// <summary>
    /// Seven Short entries: "1" to "4" pass false and "5" to "7" pass true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetShortsDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("1", new BaseItem("1", "Short", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Short", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Short", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Short", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("5", new BaseItem("5", "Short", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("6", new BaseItem("6", "Short", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("7", new BaseItem("7", "Short", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    /// <summary>
    /// Eight entries, all named Hat, making this the largest salon set. "1" to "3" pass false and
    /// "4" to "8" pass true, so five of the eight carry the true flag.
    /// </summary>
    public static Dictionary<string, BaseItem> GetHairDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("1", new BaseItem("1", "Hat", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Hat", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Hat", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Hat", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "Hat", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("6", new BaseItem("6", "Hat", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("7", new BaseItem("7", "Hat", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("8", new BaseItem("8", "Hat", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    /// <summary>
    /// Six Glasses entries: "1" to "3" pass false and "4" to "6" pass true. GetGlassDictionary in
    /// the drinks section is a different set, keyed from "0", with eight entries.
    /// </summary>
    public static Dictionary<string, BaseItem> GetGlassesDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("1", new BaseItem("1", "Glasses", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Glasses", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Glasses", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Glasses", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "Glasses", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("6", new BaseItem("6", "Glasses", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    /// <summary>
    /// Five Toy entries, of which only "1" and "2" pass false; "3" to "5" pass true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetToysDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("1", new BaseItem("1", "Toy", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Toy", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Toy", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("4", new BaseItem("4", "Toy", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "Toy", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    
    //Drinks Customization
    public static Dictionary<string, BaseItem> GetFruitsDictionary() {
        // From this section on, every method keys its entries from "0", so a zero-based slot maps
        // directly to a key (slot 0 is "0"). Here nine entries, "0" to "8", each carry their own
        // fruit name; "0" to "3" pass false and "4" to "8" pass true.
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("0", new BaseItem("0", "Apple", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "Grapes", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Lemon", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Mango", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Orange", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "Peach", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("6", new BaseItem("6", "Pears", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("7", new BaseItem("7", "Russ Berry", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("8", new BaseItem("8", "Strawbery", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    /// <summary>
    /// Eight Glass entries keyed "0" to "7": the first four pass false and the last four pass true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetGlassDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();

        dictionaryItem.Add("0", new BaseItem("0", "Glass", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "Glass", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Glass", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Glass", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Glass", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "Glass", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("6", new BaseItem("6", "Glass", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("7", new BaseItem("7", "Glass", BaseItem.CurrencyType.Default, 0, true));

        return dictionaryItem;
    }
    /// <summary>
    /// Eight Umbrella entries laid out like GetGlassDictionary, with keys "0" to "3" false and "4"
    /// to "7" true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetUmbrelaaDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();

        dictionaryItem.Add("0", new BaseItem("0", "Umbrella", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "Umbrella", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Umbrella", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Umbrella", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Umbrella", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "Umbrella", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("6", new BaseItem("6", "Umbrella", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("7", new BaseItem("7", "Umbrella", BaseItem.CurrencyType.Default, 0, true));

        return dictionaryItem;
    }

    /// <summary>
    /// Five GlassFruit entries, of which only "0" and "1" pass false; "2" to "4" pass true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetGlassFruitDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("0", new BaseItem("0", "GlassFruit", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "GlassFruit", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "GlassFruit", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("3", new BaseItem("3", "GlassFruit", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("4", new BaseItem("4", "GlassFruit", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    /// <summary>
    /// Eight Straws entries, "0" to "3" false and "4" to "7" true, the same split as the glass and
    /// umbrella sets.
    /// </summary>
    public static Dictionary<string, BaseItem> GetStrawsDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        
        dictionaryItem.Add("0", new BaseItem("0", "Straws", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "Straws", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Straws", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Straws", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Straws", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "Straws", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("6", new BaseItem("6", "Straws", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("7", new BaseItem("7", "Straws", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    /// <summary>
    /// Five Powder entries, "0" and "1" false and "2" to "4" true, the same split as
    /// GetGlassFruitDictionary.
    /// </summary>
    public static Dictionary<string, BaseItem> GetPowderDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();

        dictionaryItem.Add("0", new BaseItem("0", "Powder", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "Powder", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Powder", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("3", new BaseItem("3", "Powder", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("4", new BaseItem("4", "Powder", BaseItem.CurrencyType.Default, 0, true));

        return dictionaryItem;
    }
    //Steaks Customization
    public static Dictionary<string, BaseItem> GetBurgerDictionary() {
        // Four entries, each with its own name; "0" and "1" pass false and "2" and "3" pass true.
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();

        dictionaryItem.Add("0", new BaseItem("0", "Burgur", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "Sandwitch", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Prawns", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("3", new BaseItem("3", "Cheese", BaseItem.CurrencyType.Default, 0, true));

        return dictionaryItem;
    }
    //Cakes Customization
    public static Dictionary<string, BaseItem> GetCupCakeDictionary() {
        // Four CupCake entries, "0" and "1" false and "2" and "3" true. This set is separate from
        // the Cup Cake item at key "1" in GetFoodDictionary, whose name contains a space.
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();

        dictionaryItem.Add("0", new BaseItem("0", "CupCake", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "CupCake", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "CupCake", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("3", new BaseItem("3", "CupCake", BaseItem.CurrencyType.Default, 0, true));

        return dictionaryItem;
    }

    /// <summary>
    /// Four entries where keys "2" and "3" both carry the name Pizza, so a search by name finds two
    /// matches and only the key is unique. "0" and "1" pass false and "2" and "3" pass true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetFriesDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();

        dictionaryItem.Add("0", new BaseItem("0", "Fries", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "Nuggets", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Pizza", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("3", new BaseItem("3", "Pizza", BaseItem.CurrencyType.Default, 0, true));

        return dictionaryItem;
    }
    //CandyCorner Customization
    public static Dictionary<string, BaseItem> GetDecorationCategoryDictionary() {
        // Five entries whose true flags do not form a trailing block: "1" and "4" pass true while
        // "0", "2" and "3" pass false. A check on this set has to read each item's flag rather
        // than compare its key against a threshold.
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();

        dictionaryItem.Add("0", new BaseItem("0", "Decoratins", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "Decoratins", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("2", new BaseItem("2", "Decoratins", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Decoratins", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Decoratins", BaseItem.CurrencyType.Default, 0, true));

        return dictionaryItem;
    }

    /// <summary>
    /// Six candy entries, "0" to "2" false and "3" to "5" true. The fruit, plates, cream, sprinkle
    /// and chocolate methods below use the same six-entry split, each with its own name.
    /// </summary>
    public static Dictionary<string, BaseItem> GetCandyDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();

        dictionaryItem.Add("0", new BaseItem("0", "candy", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "candy", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "candy", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "candy", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("4", new BaseItem("4", "candy", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "candy", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    /// <summary>
    /// Six fruit entries with the same split as the candy set. This differs from
    /// GetFruitsDictionary in the drinks section, which holds nine entries with distinct fruit
    /// names keyed up to "8".
    /// </summary>
    public static Dictionary<string, BaseItem> GetFruitDictionary() {
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();

        dictionaryItem.Add("0", new BaseItem("0", "fruit", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "fruit", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "fruit", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "fruit", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("4", new BaseItem("4", "fruit", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "fruit", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    public static Dictionary<string, BaseItem> GetplatesDictionary() {
        // Six plate entries: "0" to "2" pass false and "3" to "5" pass true.
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("0", new BaseItem("0", "plate", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "plate", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "plate", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "plate", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("4", new BaseItem("4", "plate", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "plate", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    public static Dictionary<string, BaseItem> GetCreamDictionary() {
        // Six cream entries: "0" to "2" pass false and "3" to "5" pass true.
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("0", new BaseItem("0", "cream", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "cream", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "cream", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "cream", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("4", new BaseItem("4", "cream", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "cream", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    public static Dictionary<string, BaseItem> GetSprinklyDictionary() {
        // Six sprinkle entries with the same three false, three true split as the other candy
        // corner sets.
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("0", new BaseItem("0", "sprinkle", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "sprinkle", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "sprinkle", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "sprinkle", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("4", new BaseItem("4", "sprinkle", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "sprinkle", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    public static Dictionary<string, BaseItem> GetChocolateDictionary() {
        // Six lowercase chocolate entries keyed from "0", "0" to "2" false and "3" to "5" true,
        // separate from the five-entry GetChocolatesDictionary keyed from "1".
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("0", new BaseItem("0", "chocolate", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "chocolate", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "chocolate", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "chocolate", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("4", new BaseItem("4", "chocolate", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "chocolate", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    //Ice Cream Customisation

    public static Dictionary<string, BaseItem> GetflavourDictionary() {
        // Eight flavor entries keyed "0" to "7": the first four pass false and the last four pass
        // true.
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("0", new BaseItem("0", "flavor", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "flavor", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "flavor", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "flavor", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "flavor", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "flavor", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("6", new BaseItem("6", "flavor", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("7", new BaseItem("7", "flavor", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    public static Dictionary<string, BaseItem> GetAddOnsDictionary() {
        // Four AddOn entries, "0" and "1" false and "2" and "3" true.
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("0", new BaseItem("0", "AddOn", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "AddOn", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "AddOn", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("3", new BaseItem("3", "AddOn", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    public static Dictionary<string, BaseItem> GetJuicesDictionary() {
        // Five Juice entries, "0" to "2" false and "3" and "4" true.
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("0", new BaseItem("0", "Juice", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "Juice", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Juice", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Juice", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("4", new BaseItem("4", "Juice", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }
    public static Dictionary<string, BaseItem> GetSteakesDictionary() {
        // Three entries, each with its own name, the same size as GetGamessDictionary; "0" and "1"
        // pass false and "2" passes true.
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("0", new BaseItem("0", "Chicken", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "Beaf", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Fish", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }

    public static Dictionary<string, BaseItem> GetShapesDictionary() {
        // Four shape entries: the items at keys "0" and "1" pass false and those at "2" and "3"
        // pass true.
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("0", new BaseItem("1", "shape", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("2", "shape", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("3", "shape", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("3", new BaseItem("4", "shape", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }
    public static Dictionary<string, BaseItem> GetCategoriesDictionary() {
        // Seven entries named Category1 to Category7 on keys "0" to "6", so the digit in each name
        // is one more than its key: key "4" holds Category5. Keys "0" to "3" pass false and "4" to
        // "6" pass true.
        Dictionary<string, BaseItem> dictionaryItem = new Dictionary<string, BaseItem>();
        dictionaryItem.Add("0", new BaseItem("0", "Category1", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("1", new BaseItem("1", "Category2", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("2", new BaseItem("2", "Category3", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("3", new BaseItem("3", "Category4", BaseItem.CurrencyType.Default, 0, false));
        dictionaryItem.Add("4", new BaseItem("4", "Category5", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("5", new BaseItem("5", "Category6", BaseItem.CurrencyType.Default, 0, true));
        dictionaryItem.Add("6", new BaseItem("6", "Category7", BaseItem.CurrencyType.Default, 0, true));
        return dictionaryItem;
    }
}
