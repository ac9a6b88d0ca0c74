using UnityEngine;

/// <summary>
/// Shape selection screen; the chosen shape sets the character number that later screens use for
/// their resource paths.
/// </summary>
public class SelectionScreenPanel3 : BasePanel
{
		private BaseItem itemToUnlock;				//item to unlock
		public GameObject selectionGrid;			//selecion grid panel
		public GameObject[] shapes;					//array of game object having shapes 
		public GameObject[] nextPrevious;			//next previous arrows

		//Start
		private void Start ()
		{
				//update the UI to show items
				InitializeShapesArray ();
		}

		//showAd if came from main menu instead of level selection
		private void ShowAd ()
		{
				AdvertisementManager.Instance.ShowAd (eAdsLoop.MAINMENU);
		}
		
		//method to initialize shape array items so that items can be unlocked
		public void InitializeShapesArray ()
		{
				int i = 0;
				// Positions in shapes follow the key order of shapesList; unlocked shapes are
				// shown and child 0, their lock, is hidden.
				foreach (string key in GameManager.Instance.shapesList.Keys) {
						// Locked entries are left as set in the scene; nothing here hides them
						// again.
						if (!GameManager.Instance.shapesList [key].isLocked) {
								shapes [i].SetActive (true);
								shapes [i].transform.GetChild (0).gameObject.SetActive (false);
						}
						i++;
				}
		}

		//update ui changes
		public void UpdateUIChanges ()
		{
				InitializeShapesArray ();
		}



		//on character selection, let the user know the character has been selected and taste switch the panel
		public void OnCharacterSelection (GameObject characterName)
		{
				//unlocking shapes code
				itemToUnlock = GameManager.Instance.shapesList [characterName.name];
				// The grid object's name is the shapesList key and, when unlocked, the parsed
				// character number.
				if (itemToUnlock.isLocked) {
						//unlock item using in app purchase
						InAppPurchases.Instance.itemToUnlock = itemToUnlock;
						InAppPurchases.Instance.itemToUnlockText = "Shape";
						InAppPurchases.Instance.itemToUnlockTexture = characterName.GetComponent<UITexture> ().mainTexture;

						//push watch video popup on the screen, which will allow user to unlock this item
						GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
				} else {
						//hide the arrows
						foreach (GameObject arrow in nextPrevious) 
						{
								arrow.SetActive(false);
						}

						//start emitting the stars
						EmitSlectionParticle.Instance.EmitTheParticles ();

						GameManager.Instance.characterNumber = int.Parse (characterName.name);
				
						//switch panel
						Invoke ("SwitchPanel", 1.5f);
				}
		}

		//switch panel
		public void SwitchPanel ()
		{
				//push dough making screen on the screen
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.DoughMaking);
		}

		//activate the center on child component of the grid
		public void ActiveCenterOnChild ()
		{
				selectionGrid.GetComponent <UICenterOnChild> ().enabled = true;
		}

		public void ScaleDownGridItem (GameObject item)
		{
				item.transform.localScale = new Vector3 (1, 1, 1);
		}
}
