/*
 * Drives the food choice panel. Start hides child 0 of each grid slot whose food item is unlocked
 * and starts the restaurant music. Each of the four button handlers looks up its item in
 * GameManager's foodDictionary by a fixed key. For an unlocked item it plays the selection effects
 * and has SwitchPanel push that item's panel one second later. For a locked item it hands the
 * item, its name and its icon to InAppPurchases and pushes the watch-video popup. The gamesInGrid
 * and gamesInGridIcons arrays are matched to the dictionary by position.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FoodSelection : BasePanel
{
	   /// <summary>
	   /// Holds the item most recently looked up by a handler; every handler overwrites it before
	   /// reading it.
	   /// </summary>
	   BaseItem itemsToUnlock;

	public GameObject[] gamesInGrid;
	public Texture2D[] gamesInGridIcons;

	void Start ()
	{
		UpdateUIChanges ();
		SoundManager.Instance.PlayResturanBackgroundSound();

	}

	public void UpdateUIChanges ()
	{
		// Pairs dictionary keys with grid slots by position: i advances for every key, locked or
		// not, so the third key enumerated maps to gamesInGrid[2].
		int i = 0;

		foreach (string key in GameManager.Instance.foodDictionary.Keys) {

			if (!GameManager.Instance.foodDictionary [key].isLocked) {
				gamesInGrid [i].transform.GetChild (0).gameObject.SetActive (false);
			}	
			i++;
		}
	}

	public void cupcake ()
	{
		// Keys "1" to "4" in cupcake, steak, pizza and drinks go with icon indexes 0 to 3, so
		// reordering the keys or the icon array changes which icon the popup gets.
		itemsToUnlock = GameManager.Instance.foodDictionary ["1"];
		SoundManager.Instance.PlayButtonClickSound();


		if (!itemsToUnlock.isLocked) {
			SoundManager.Instance.PlaySelectionSound();
			EmitShineParticles.Instance.EmitTheParticles ();
			StartCoroutine (SwitchPanel (GameNavigationController.GameState.MakingPanel));
		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
			InAppPurchases.Instance.itemToUnlockTexture = gamesInGridIcons [0];
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
	
	}

	public void steak ()
	{
		itemsToUnlock = GameManager.Instance.foodDictionary ["2"];
		SoundManager.Instance.PlayButtonClickSound();

		if (!itemsToUnlock.isLocked) {
			SoundManager.Instance.PlaySelectionSound();
			EmitShineParticles.Instance.EmitTheParticles ();
			StartCoroutine (SwitchPanel (GameNavigationController.GameState.SelectionScene2));

		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
			InAppPurchases.Instance.itemToUnlockTexture = gamesInGridIcons [1];
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}

	}

	public void pizza ()
	{
		itemsToUnlock = GameManager.Instance.foodDictionary ["3"];
		SoundManager.Instance.PlayButtonClickSound();

		if (!itemsToUnlock.isLocked) {
			SoundManager.Instance.PlaySelectionSound();
			EmitShineParticles.Instance.EmitTheParticles ();
			StartCoroutine (SwitchPanel (GameNavigationController.GameState.SelectionScreen3));
		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
			InAppPurchases.Instance.itemToUnlockTexture = gamesInGridIcons [2];
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
	}

	public void drinks ()
	{
		itemsToUnlock = GameManager.Instance.foodDictionary ["4"];
		SoundManager.Instance.PlayButtonClickSound();

		if (!itemsToUnlock.isLocked) {
			SoundManager.Instance.PlaySelectionSound();
			EmitShineParticles.Instance.EmitTheParticles ();
			StartCoroutine (SwitchPanel (GameNavigationController.GameState.SelectionScene));
		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
			InAppPurchases.Instance.itemToUnlockTexture = gamesInGridIcons [3];
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
	}

	IEnumerator SwitchPanel (GameNavigationController.GameState state)
	{
		// Delays the panel push by one second of scaled game time, after the selection sound and
		// particles have started.
		yield return new WaitForSeconds (1f);
		GameNavigationController.Instance.PushPanel (state);
	}
}
