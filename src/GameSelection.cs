/*
 * Runs the game choice menu. Start plays the menu music, logs a screen view, hides the banner and
 * shows a main-menu ad, and hides child 0 of each unlocked game's grid slot. It then shows a hint
 * gesture for the first game not yet played, in the order Cafe, Mall, Salon. Each handler sets its
 * played flag before checking the lock. An unlocked game gets the selection effects, and one
 * second later the banner returns and the game's panel is pushed. A locked game sets
 * onUnlockCharacterClicked, gives InAppPurchases the item, its name and its icon, and pushes the
 * watch-video popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameSelection : BasePanel
{
	   BaseItem itemsToUnlock;

	public GameObject[] gamesInGrid;
	public Texture2D[] gamesInGridIcons;
	public GameObject[] gestures;
	public TweenPosition BgTween;

	void Start ()
	{
		SoundManager.Instance.PlayMenuBackgroundSound();
		GoogleAnalytics.LogScreenView("Game Selection Screen");
		UpdateUIChanges ();
		AdvertisementManager.Instance.HideBannerAd ();
		AdvertisementManager.Instance.ShowAd (eAdsLoop.MAINMENU);
		// At most one gesture is shown. The Cafe hint keeps BgTween's target as it was, while the
		// Mall and Salon hints first move its x target to 0 or -671. Once all three flags are set,
		// no gesture appears.
		if (!GameManager.Instance.Cafe_Played)
			gestures [0].SetActive (true);

		else if (!GameManager.Instance.Mall_Played) {
			BgTween.to.x = 0;
			gestures [1].SetActive (true);

		} else if (!GameManager.Instance.Salon_Played) {
			BgTween.to.x = -671;
			gestures [2].SetActive (true);
		}
	}

	public void UpdateUIChanges ()
	{
		int i = 0;

		// Slot positions follow dictionary key order, one slot per key, the same position pairing
		// FoodSelection uses.
		foreach (string key in GameManager.Instance.gamesDictionary.Keys) {

			if (!GameManager.Instance.gamesDictionary [key].isLocked) {
				gamesInGrid [i].transform.GetChild (0).gameObject.SetActive (false);
			}	
			i++;
		}
	}

	public void dressUp ()
	{

		// Set before the lock check, so tapping a locked game still counts as played for the hint
		// logic in Start.
		GameManager.Instance.Mall_Played = true;
		itemsToUnlock = GameManager.Instance.gamesDictionary ["1"];
		SoundManager.Instance.PlayButtonClickSound();


		if (!itemsToUnlock.isLocked) {
			SoundManager.Instance.PlaySelectionSound();
			EmitShineParticles.Instance.EmitTheParticles ();
			StartCoroutine (SwitchPanel (GameNavigationController.GameState.DressUp));
		} else {
			GameManager.Instance.onUnlockCharacterClicked = true;
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
			InAppPurchases.Instance.itemToUnlockTexture = gamesInGridIcons [0];
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
	
	}

	public void Resturan ()
	{
		GameManager.Instance.Cafe_Played = true;
		// Key "2" and icon 1 belong to the restaurant, whose unlocked path opens the FoodSelection
		// panel rather than a game directly.
		itemsToUnlock = GameManager.Instance.gamesDictionary ["2"];
		SoundManager.Instance.PlayButtonClickSound();

		if (!itemsToUnlock.isLocked) {
			SoundManager.Instance.PlaySelectionSound();
			EmitShineParticles.Instance.EmitTheParticles ();
			StartCoroutine (SwitchPanel (GameNavigationController.GameState.FoodSelection));

		} else {
			GameManager.Instance.onUnlockCharacterClicked = true;
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
			InAppPurchases.Instance.itemToUnlockTexture = gamesInGridIcons [1];
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}

	}

	public void Salon ()
	{
		GameManager.Instance.Salon_Played = true;
		itemsToUnlock = GameManager.Instance.gamesDictionary ["3"];
		SoundManager.Instance.PlayButtonClickSound();

		if (!itemsToUnlock.isLocked) {
			SoundManager.Instance.PlaySelectionSound();
			EmitShineParticles.Instance.EmitTheParticles ();
			StartCoroutine (SwitchPanel (GameNavigationController.GameState.petSpa));
		} else {
			GameManager.Instance.onUnlockCharacterClicked = true;
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
			InAppPurchases.Instance.itemToUnlockTexture = gamesInGridIcons [2];
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
	}

	IEnumerator SwitchPanel (GameNavigationController.GameState state)
	{
		yield return new WaitForSeconds (1f);
		// Within this class the banner hidden in Start is shown again only here, just before the
		// next panel is pushed.
		AdvertisementManager.Instance.ShowBannerAd ();
		GameNavigationController.Instance.PushPanel (state);
	}
}
