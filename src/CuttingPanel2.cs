/*
 * Drives a step-by-step cutting sequence in which each item is unlocked by name. EnableNextItem
 * turns on an item's hint object along with its collider and drag component, so the player can
 * then move that item. KnifeActivation swaps which of the four knives is visible and unlocks the
 * slices cut by the previous knife. Start unlocks the whole onion first, and the remaining names
 * come from callers of these public methods. The sequence ends with the bowl, three bottles and
 * the next button, which opens the grilling screen.
 */
using UnityEngine;

public class CuttingPanel2 : BasePanel {
	
	public GameObject fullOnion;
	public GameObject fullTomato;
	public GameObject fullMashrooms;
	public GameObject fullOlives;
	public GameObject knife;
	public GameObject knifeTomato;
	public GameObject knifeOlives;
	public GameObject knifeMashrooms;
	
	public GameObject onionSlice;
	public GameObject tomatoSlice;
	public GameObject mashroomsSlice;
	public GameObject olivesSlice;
	public GameObject bowl;
	
	public GameObject fullOnionGesture;
	public GameObject fullTomatoGesture;
	public GameObject fullMashroomsGesture;
	public GameObject fullOlivesGesture;
	public GameObject knifeGesture;
	public GameObject knifeTomatoGesture;
	public GameObject knifeMashroomsGesture;
	public GameObject knifeOlivesGesture;
	
	public GameObject onionSliceGesture;
	public GameObject tomatoSliceGesture;
	public GameObject mashroomsSliceGesture;
	public GameObject olivesSliceGesture;
	public GameObject nextButtons;
	
	public GameObject plate;
	
	public GameObject oilBottle;
	public GameObject SoyaSouceBottle;
	public GameObject SaltBottle;

	void Start () {
		EnableNextItem("fullOnion");
		//for tracking
		GoogleAnalytics.LogScreenView("Cutting Screen");
	}
	/// <summary>
	/// Names are matched exactly and are case-sensitive, so FullTomato works but fullTomato does
	/// nothing. An unknown name falls through every branch with no effect. No branch locks or hides
	/// an item that was unlocked earlier.
	/// </summary>
	public void EnableNextItem(string itemName)
	{
		if(itemName=="fullOnion")
		{
			fullOnionGesture.SetActive(true);
			fullOnion.gameObject.GetComponent<BoxCollider>().enabled = true;
			fullOnion.gameObject.GetComponent<UIDragObject>().enabled = true;
		}
		else if(itemName=="knife")
		{
			knifeGesture.SetActive(true);
			knife.gameObject.GetComponent<BoxCollider>().enabled = true;
			knife.gameObject.GetComponent<UIDragObject>().enabled = true;
		}
		else if(itemName=="knifeTomato")
		{
			knifeTomatoGesture.SetActive(true);
			knifeTomato.gameObject.GetComponent<BoxCollider>().enabled = true;
			knifeTomato.gameObject.GetComponent<UIDragObject>().enabled = true;
		}
		else if(itemName=="knifeOlives")
		{
			knifeOlivesGesture.SetActive(true);
			knifeOlives.gameObject.GetComponent<BoxCollider>().enabled = true;
			knifeOlives.gameObject.GetComponent<UIDragObject>().enabled = true;
		}
		else if(itemName=="knifeMashrooms")
		{
			knifeMashroomsGesture.SetActive(true);
			knifeMashrooms.gameObject.GetComponent<BoxCollider>().enabled = true;
			knifeMashrooms.gameObject.GetComponent<UIDragObject>().enabled = true;
		}	
		else if(itemName=="OnionSlices")
		{
			onionSliceGesture.SetActive(true);
			onionSlice.gameObject.GetComponent<BoxCollider>().enabled = true;
			onionSlice.gameObject.GetComponent<UIDragObject>().enabled = true;
		}
		else if(itemName=="FullTomato")
		{
			fullTomatoGesture.SetActive(true);
			fullTomato.gameObject.GetComponent<BoxCollider>().enabled = true;
			fullTomato.gameObject.GetComponent<UIDragObject>().enabled = true;
		}
		else if(itemName=="TomatoSlices")
		{
			tomatoSliceGesture.SetActive(true);
			tomatoSlice.gameObject.GetComponent<BoxCollider>().enabled = true;
			tomatoSlice.gameObject.GetComponent<UIDragObject>().enabled = true;
		}
		else if(itemName=="FullOlives")
		{
			fullOlivesGesture.SetActive(true);
			fullOlives.gameObject.GetComponent<BoxCollider>().enabled = true;
			fullOlives.gameObject.GetComponent<UIDragObject>().enabled = true;
		}
		else if(itemName=="OliveSlices")
		{
			olivesSliceGesture.SetActive(true);
			olivesSlice.gameObject.GetComponent<BoxCollider>().enabled = true;
			olivesSlice.gameObject.GetComponent<UIDragObject>().enabled = true;
		}
		else if(itemName=="FullMushrooms")
		{
			fullMashroomsGesture.SetActive(true);
			fullMashrooms.gameObject.GetComponent<BoxCollider>().enabled = true;
			fullMashrooms.gameObject.GetComponent<UIDragObject>().enabled = true;
		}
		else if(itemName=="MashroomSlices")
		{
			mashroomsSliceGesture.SetActive(true);
			mashroomsSlice.gameObject.GetComponent<BoxCollider>().enabled = true;
			mashroomsSlice.gameObject.GetComponent<UIDragObject>().enabled = true;
		}
		else if(itemName=="CenteredBowl")
		{
			// Fades out the plate and the olive knife while the bowl moves. DeactivePlate then
			// hides both 0.8 s later and unlocks the oil.
			plate.gameObject.GetComponent<TweenAlpha>().PlayForward();
			knifeOlives.gameObject.GetComponent<TweenAlpha>().PlayForward();
			Invoke("DeactivePlate",0.8f);
			bowl.gameObject.GetComponent<TweenPosition>().PlayForward();
		}
		else if(itemName=="oil")
		{
			// Unlike the cut items, the bottles are also activated here, so they can start hidden
			// in the scene.
			oilBottle.SetActive(true);
			oilBottle.gameObject.GetComponent<BoxCollider>().enabled = true;
			oilBottle.gameObject.GetComponent<UIDragObject>().enabled = true;
		}
		else if(itemName=="soayaSauce")
		{
			SoyaSouceBottle.SetActive(true);
			SoyaSouceBottle.gameObject.GetComponent<BoxCollider>().enabled = true;
			SoyaSouceBottle.gameObject.GetComponent<UIDragObject>().enabled = true;
		}
		else if(itemName=="Salt")
		{
			SaltBottle.SetActive(true);
			SaltBottle.gameObject.GetComponent<BoxCollider>().enabled = true;
			SaltBottle.gameObject.GetComponent<UIDragObject>().enabled = true;
		}

		else if(itemName=="Next")
		{
			nextButtons.SetActive(true);
		}
		
	}
	
	public void OnNextButtonclick()
	{
		SoundManager.Instance.PlayButton1ClickSound();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.GrillingScreen2);
	}
	/// <summary>
	/// n is a digit string from 0 to 4. Each of 1 to 3 shows the knife for the next vegetable and
	/// unlocks the slices of the one just cut; for example, 2 shows the mushroom knife and unlocks
	/// the tomato slices.
	/// </summary>
	public void KnifeActivation(string n)
	{
		// Case 0 shows the first knife but unlocks no slices.
		if(n=="0")
		{
			knife.gameObject.SetActive(true);
			knifeTomato.SetActive(false);
			knifeMashrooms.SetActive(false);
			knifeOlives.SetActive(false);
		}
		else if(n=="1")
		{
			knife.gameObject.SetActive(false);
			knifeTomato.SetActive(true);
			knifeMashrooms.SetActive(false);
			knifeOlives.SetActive(false);
			EnableNextItem("OnionSlices");
		}
		else if(n=="2")
		{
			knife.gameObject.SetActive(false);
			knifeTomato.SetActive(false);
			knifeMashrooms.SetActive(true);
			knifeOlives.SetActive(false);
			EnableNextItem("TomatoSlices");
		}
		else if(n=="3")
		{
			knife.gameObject.SetActive(false);
			knifeTomato.SetActive(false);
			knifeMashrooms.SetActive(false);
			knifeOlives.SetActive(true);
			EnableNextItem("MashroomSlices");
		}
		else if(n=="4")
		{
			EnableNextItem("OliveSlices");
		}
		
		
	}
	/// <summary>
	/// Scheduled by the CenteredBowl step; it unlocks the oil bottle before hiding the plate and
	/// the olive knife.
	/// </summary>
	void DeactivePlate()
	{
		EnableNextItem("oil");
		plate.SetActive(false);
		knifeOlives.SetActive(false);
	}
}
