/*
 * Describes a priced item whose locked state lives in PlayerPrefs under the key id + "_" +
 * itemName, defaulting to locked when no value is stored.
 */
using UnityEngine;

public class BaseItem
{
    public string id;
    public string itemName;
    public CurrencyType currencyType;
    public float price;

    public BaseItem()
    {

    }

    public BaseItem(string id ,string itemName, CurrencyType currencyType, float price, bool isLocked)
    {
        this.id = id;
        this.itemName = itemName;
        this.currencyType = currencyType;
        this.price = price;
        // This must follow the id and itemName assignments, because the setter builds its storage
        // key from them.
        this.isLocked = isLocked;
    }

    public bool isLocked
    {
        get
        {
            // Only the exact string "True" counts as locked; any other stored text reads as
            // unlocked.
            if (PlayerPrefs.GetString(id +"_"+ itemName, "True").CompareTo("True") == 0)
                return true;
            else
                return false;
        }
        set
        {
            bool isCurrentlyLocked;
            if (PlayerPrefs.GetString(id + "_" + itemName, "True").CompareTo("True") == 0)
                isCurrentlyLocked = true;
            else
                isCurrentlyLocked = false;

            // Unlocking is one-way: if "False" is already stored, setting true writes nothing and
            // the item stays unlocked.
            if (value && isCurrentlyLocked)
            {
                PlayerPrefs.SetString(id +"_"+ itemName, "True");
            }
            else if (!value)
            {
                PlayerPrefs.SetString(id +"_"+ itemName, "False");
            }
        }
    }

    public enum CurrencyType
    {
        Default,
        XP,
        Coins,
        Gems,
    }
}
