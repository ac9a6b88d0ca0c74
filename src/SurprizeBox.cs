using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Surprise box that offers decoration items "1" and "4" in order, one video per item, tracking
/// progress in the "SBOX_ITEMS" pref.
/// </summary>
public class SurprizeBox : MonoBehaviour
{
		//displaying the surprize box
		private int itemsToUnlockCount;					// count of items to be unlocked from surprize box
		public string[] categoriesText;					// array of category text shown by surprize box
		public Texture[] categoriesTextures;			// array of category textures shown by surprize box


		//Surprize box
		private bool surprizeBoxUsed;					// bool to check if surprize box can be used or not
		private bool surprizeBoxClick;					// surprize box click
		private int surprizeBoxItemIndex;				// the index of the surprize box for storing and fetching purpose

		private List <BaseItem> itemsToUnlock;			// list of items which need to be unlocked

		//Start
		private void Start ()
		{
				//initialize the list of items to be unlocked
				itemsToUnlock = new List<BaseItem> ();

				//items to unlock through the surprize box
				itemsToUnlock.Add (GameManager.Instance.DecorationDictionary ["1"]);				//item 1
				itemsToUnlock.Add (GameManager.Instance.DecorationDictionary ["4"]);				//item 2

				//update item to be unlocked count
				itemsToUnlockCount = itemsToUnlock.Count;


				int SBOX_ITEMS = 0;

				//itemToo be shown from array
				int i = 0;
				// Finds the first locked item; i ends equal to the count when every item is
				// already unlocked.
				for (; i < itemsToUnlockCount; i ++) {
						if (!itemsToUnlock [i].isLocked) {
								continue;
						} else {
								break;
						}
				}
				SBOX_ITEMS = i;

				//update item status in player prefs
				PlayerPrefs.SetInt ("SBOX_ITEMS", SBOX_ITEMS);
				PlayerPrefs.Save ();

				//turn off the object in the star
				gameObject.SetActive (false);

				if (SBOX_ITEMS < itemsToUnlockCount) {
						TurnOnIcon ();
				} else {
						gameObject.SetActive (false);
				}
		}
	
		// begin coroutine type functions to start surprize box
		//show surprize box and start end turn off invike
		private void TurnOnIcon ()
		{
				//emit star particles
				EmitShineParticles.Instance.EmitTheParticles ();
				// Once shown, the box hides itself after 20 seconds plus a 1 second shrink.
				gameObject.SetActive (true);	
				Invoke ("TurnOffIcon", 20f);
		}
	
		//hide surprize box
		private void TurnOffIcon ()
		{
				gameObject.GetComponent <TweenScale> ().PlayReverse ();
				Invoke ("TurnOffSurprizeBox", 1f);
		}

		//surprize box clicked code
		public void OnSurprizeBoxClicked ()
		{
				//play button dick sound
				SoundManager.Instance.PlayButtonClickSound ();
				
				//set the surprize box click bool
				surprizeBoxClick = true;
				
				//code to unlock items on after another video
				//fetch the item index to be unlocked
				int SBOX_ITEMS = PlayerPrefs.GetInt ("SBOX_ITEMS", 0);
				
				//code to show next item to be unlocked
				int i = SBOX_ITEMS;
				// Starts from the saved index and skips items unlocked since, e.g. saved 0 with
				// item "1" unlocked gives 1.
				for (; i < itemsToUnlockCount; i ++) {
						if (!itemsToUnlock [i].isLocked) {
								continue;
						} else {
								break;
						}
				}
				SBOX_ITEMS = i;
				PlayerPrefs.SetInt ("SBOX_ITEMS", SBOX_ITEMS);
				PlayerPrefs.Save ();
				
				//instantiate in app purchases class object and start showing a ad
				if (SBOX_ITEMS < itemsToUnlockCount) {
						//switch in app texts for item to be unlocked
						InAppPurchases.Instance.itemToUnlock = itemsToUnlock [SBOX_ITEMS];
						// categoriesText and categoriesTextures must line up with itemsToUnlock by
						// index.
						InAppPurchases.Instance.itemToUnlockText = categoriesText [SBOX_ITEMS];
						InAppPurchases.Instance.itemToUnlockTexture = categoriesTextures [SBOX_ITEMS];
						
						//increment the surprize box items
						surprizeBoxItemIndex = SBOX_ITEMS + 1;
						
						//show video
						GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
				}
		}
	
		//turn off surprize box method
		public void TurnOffSurprizeBox ()
		{
				surprizeBoxUsed = true;
				gameObject.SetActive (false);
		}

		//to be invoked after video is finished
		public void RewardUser ()
		{
				// Only rewards that come from a box click advance the pref; other videos leave it
				// as is.
				if (surprizeBoxClick) {
						//update surprize box pref
						PlayerPrefs.SetInt ("SBOX_ITEMS", surprizeBoxItemIndex);
			
						//turn the surprize box of
						TurnOffSurprizeBox ();
				}
		}

		//toggle the surprize box click back to false after the video
		public void ToggleSurprizeBoxClicked ()
		{
				if (surprizeBoxClick) {
						surprizeBoxClick = false;
				}
		}
}
