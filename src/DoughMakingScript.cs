using UnityEngine;

/// <summary>
/// Dough screen: the shelf shows one ingredient at a time, in the order the callers pass names in.
/// </summary>
public class DoughMakingScript : BasePanel {
    public GameObject[] shelfItems;								// Shelf items are enabled one at a time
    public GameObject nextButton;								// Upon completion of the level, the gameobject is enables
	public GameObject whisk;									

	// Use this for initialization
	void Start ()
    {
		GoogleAnalytics.LogScreenView("Dough Making Screen");			//Calls onto analytics
		EnableNextItem("Flour");	
	}

	//Checks for the additiopn of each of the item, next item is enabled
    public void EnableNextItem(string itemName)
    {
        // Every shelf item is hidden first, so an unknown name leaves the shelf empty.
        for(int i=0; i<shelfItems.Length; i++)
        {
            shelfItems[i].SetActive(false);
        }
        if(itemName == "Flour")
        {
            shelfItems[0].SetActive(true);
        }
        else if(itemName == "Sugar")
        {	
			shelfItems[1].SetActive(true);		//Sugar
        }
        else if(itemName == "Yeast")
        {
			shelfItems[2].SetActive(true);		//Yeast
        }
        else if(itemName == "Salt")
        {
			shelfItems[3].SetActive(true);		//salt
		}
        else if(itemName == "OliveOil")
		{
			shelfItems[4].SetActive(true);		//olive oil
		}
        else if(itemName == "Water")
		{
			shelfItems[5].SetActive(true);		//water
		}
		else if(itemName == "Whisk")
		{
			// The whisk and Next button are separate objects, so the shelf stays empty once they
			// appear.
			whisk.SetActive(true);				// Whisk
		}
		else if(itemName == "Next")
		{
			nextButton.SetActive(true);
		}
    }


    public void nextButtonClick()
    {
        SoundManager.Instance.PlayButton1ClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.MouldFilling);
		

    }
}
