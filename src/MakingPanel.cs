/*
 * Steps through the cake mixing screen. Start resets the egg count and flavour on GameManager,
 * tints the bowl with the first flavour colour and shows the flour step. EnableNextItem shows only
 * the items for the named step, and FlavourClicked moves on to the mixer. The next button pushes
 * the baking panel.
 */
using UnityEngine;

public class MakingPanel : BasePanel {

    public GameObject[] ScreenItems;
    public GameObject nextButton;
    public GameObject flavourBottle;
    public Color[] FlavourColors;
    public UITexture flavourINBowl;

    void Start()
    {
        EnableNextItem("Flour");
        // Resets these shared values so choices from an earlier round do not carry into this one.
        GameManager.Instance.NumberOfEggs = 0;
        GameManager.Instance.flavourNumber = 0;
        flavourINBowl.color = FlavourColors[0];
    }

    void ShowAd()
    {
        AdvertisementManager.Instance.ShowAd(eAdsLoop.MAINMENU);
    }
    void EnableNextItem (string itemName) {

        // Every item is hidden first so only one step shows at a time; an unknown name leaves them
        // all hidden. ScreenItems needs at least seven entries.
        foreach (GameObject G in ScreenItems)
        {
            G.SetActive(false);
        }
        if(itemName == "Flour")
        {
            ScreenItems[0].SetActive(true);
        }
        else if(itemName == "Sugar")
        {
            ScreenItems[1].SetActive(true);
        }
        else if(itemName == "Oil")
        {
            ScreenItems[2].SetActive(true);
    }
        else if(itemName == "Eggs")
        {
            // The egg step is the only one showing two items at once.
            ScreenItems[3].SetActive(true);
            ScreenItems[4].SetActive(true);
        }
        else if(itemName == "Flavour")
        {
            ScreenItems[5].SetActive(true);
            flavourBottle.SetActive(true);
        }
        else if(itemName == "Mixer")
        {
            ScreenItems[6].SetActive(true);
        }
        else if(itemName == "Next")
        {
            // "Next" hides all of ScreenItems and shows only the button.
            nextButton.SetActive(true);
        }
    }

    /// <summary>
    /// A flavour bottle's click: stores the flavour the oven and toppings read, tints the bowl and
    /// shows the mixer.
    /// </summary>
    public void FlavourClicked(string flavour)
    {
        // int.Parse throws on text that is not a number, and the result must index FlavourColors.
        GameManager.Instance.flavourNumber = int.Parse(flavour);
        flavourINBowl.color = FlavourColors[GameManager.Instance.flavourNumber];
        EnableNextItem("Mixer");
    }

    public void NextButtonClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.BakingPanel);
    }
}
