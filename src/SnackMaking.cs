/*
 * Runs a step-by-step snack builder panel. Each select handler looks up the tapped grid item by
 * its object name in a GameManager item dictionary. It then either swaps the matching texture from
 * Resources or, for a locked item, hands the item to InAppPurchases and pushes the watch-video
 * popup; an item named "0" resets that layer instead. The private step counter, set to 1 in Start,
 * gates progress: a pick calls nextStep only when step matches that layer. View-click handlers
 * choose which item view is shown, and UpdateUIChanges draws lock overlays and records the first
 * locked game for onPlayAgain.
 */
using UnityEngine;

public class SnackMaking : BasePanel {

	/// <summary>
	/// Points at the most recently enabled instance, since it is set in OnEnable.
	/// </summary>
	public static SnackMaking instance;

	/// <summary>
	/// Holds the item from the latest select or play-again press; the locked branches pass it to
	/// InAppPurchases.
	/// </summary>
	private BaseItem itemsToUnlock;

	/// <summary>
	/// The view-click handlers index these as 0 biscuit, 1 chocolate, 2 ice cream, 3 topping and 4
	/// add-on; each view's first child must be the grid of item buttons that UpdateUIChanges walks.
	/// </summary>
	public GameObject[] views;

	public GameObject viewsBg;

	public UITexture Biscuit,Biscuit2;
	public UITexture chocolateSolid,chocolateMelted;
	public UITexture marshmallowSolid,marshmallowMelted,marshmallowSticked;
	public UITexture iceCream,chocoTopping,addOn;
	


	/// <summary>
	/// Current stage of the build: 1 waits for a biscuit, 2 for chocolate, 5 for ice cream and 6
	/// for topping. Apart from Start setting it to 1, only nextStep changes it, always by one.
	/// </summary>
	private int step;

	/// <summary>
	/// Indices 0, 1, 4, 5 and 6 pair with the biscuit, chocolate, ice cream, topping and add-on
	/// views, whose click handlers hide their child 0; indices 2 and 3 belong to the press stages
	/// that nextStep reveals.
	/// </summary>
	public GameObject[] stepElements;
	public GameObject biscuitGesture;
	public GameObject[] objsTobeOn;
	public GameObject[] objsTobeOff;

	public GameObject buttons,logos;

	public Texture2D[] games;

	public GameObject gameLock;
	private bool gamelocked;
	/// <summary>
	/// Position of the first locked game in gamesDictionary key order, used as an index into games;
	/// it means something only while gamelocked is true.
	/// </summary>
	private int lockedIndex;

	public GameObject nextButon;
	void OnEnable(){
		instance = this;
	}

	// Use this for initialization
	void Start () {

        // The texture path uses bbqName; the solid and sticked textures both load from
        // marshmallowR, and the melted one loads from marshmallowRM. If no asset exists at a path,
        // the as cast leaves that texture null.
        marshmallowSolid.mainTexture = Resources.Load("marshmallowR/" + GameManager.Instance.bbqName) as Texture;
        marshmallowMelted.mainTexture = Resources.Load("marshmallowRM/" + GameManager.Instance.bbqName) as Texture;
        marshmallowSticked.mainTexture = Resources.Load("marshmallowR/" + GameManager.Instance.bbqName) as Texture;


        step = 1;


		// Runs after the textures and step are set; it only reads GameManager lock state and
		// writes the overlays, gameLock, gamelocked and lockedIndex.
		UpdateUIChanges ();

	}

	/// <summary>
	/// Every grid child name except "0" must be a key of the dictionary chosen by the view's name
	/// (BiscuitView, ChocolateView, IceCreamView, ChocoToppingView, AdonView); a missing name
	/// throws KeyNotFoundException. Views with other names are skipped, and each item's child 0 is
	/// its lock overlay, shown exactly when isLocked is true.
	/// </summary>
	void UpdateUIChanges(){
		
		//if locked set lock sprite to be enabled

		foreach (GameObject view in views) {
			Transform grid = view.transform.GetChild (0);

			for(int i = 0; i < grid.childCount; i++){
				
				if (view.name == "BiscuitView") {
					if (grid.GetChild (i).name != "0") {

						if (!GameManager.Instance.biscuitsDictionary [grid.GetChild(i).name].isLocked) {
							grid.GetChild (i).GetChild (0).gameObject.SetActive (false);
						} else {
							grid.GetChild (i).GetChild (0).gameObject.SetActive (true);
						}
					}
				}

				if (view.name == "ChocolateView") {
					if (grid.GetChild (i).name != "0") {

						if (!GameManager.Instance.chocolatesDictionary [grid.GetChild(i).name].isLocked) {
							grid.GetChild (i).GetChild (0).gameObject.SetActive (false);
						} else {
							grid.GetChild (i).GetChild (0).gameObject.SetActive (true);
						}
					}
				}

				if (view.name == "IceCreamView") {
					if(grid.GetChild(i).name != "0"){

						if (!GameManager.Instance.iceCreamsDictionary [grid.GetChild(i).name].isLocked) {
							grid.GetChild (i).GetChild (0).gameObject.SetActive (false);
						} else {
							grid.GetChild (i).GetChild (0).gameObject.SetActive (true);
						}
					}
				}

				if (view.name == "ChocoToppingView") {
					if(grid.GetChild(i).name != "0"){
						
						if (!GameManager.Instance.chocolateToppingsDictionary [grid.GetChild(i).name].isLocked) {
							grid.GetChild (i).GetChild (0).gameObject.SetActive (false);
						} else {
							grid.GetChild (i).GetChild (0).gameObject.SetActive (true);
						}
					}
				}

				if (view.name == "AdonView") {
					if(grid.GetChild(i).name != "0"){

						if (!GameManager.Instance.addonsDictionary [grid.GetChild(i).name].isLocked) {
							grid.GetChild (i).GetChild (0).gameObject.SetActive (false);
						} else {
							grid.GetChild (i).GetChild (0).gameObject.SetActive (true);
						}
					}
				}
			}

		}

		// counter is the position of the first locked game in key enumeration order. onPlayAgain
		// uses it to index games, so games must follow the same order as the gamesDictionary keys.
		// The lock and the flag are worked out afresh on each call, so an unlock clears them.
		int counter = 0;
		gameLock.SetActive (false);
		gamelocked = false;
		foreach (string game in GameManager.Instance.gamesDictionary.Keys) {
			if (GameManager.Instance.gamesDictionary [game].isLocked) {
				gameLock.SetActive (true);
				gamelocked = true;
				lockedIndex = counter;
				break;
			}
			counter++;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void onBiscuitSelect(GameObject obj){
		// Item "0" is the reset entry: it bypasses the dictionary and the lock check, restores
		// both biscuits to texture 3 and never advances step.
		if(obj.name == "0"){
			Biscuit.mainTexture = Resources.Load("Biscuits/3") as Texture;
            Biscuit2.mainTexture = Resources.Load("Biscuits/3") as Texture;
            SoundManager.Instance.PlaytrashSound();
        }
        else
        {

            // Throws KeyNotFoundException if the button's name is not a biscuit key.
            itemsToUnlock = GameManager.Instance.biscuitsDictionary[obj.name];

			SoundManager.Instance.PlayButtonClickSound ();
			if (!itemsToUnlock.isLocked) {
				// Only an unlocked biscuit picked at step 1 moves step to 2; later biscuit picks
				// just change the texture.
				if (step == 1) {
					nextStep ();
				}
				EmitShineParticles.Instance.EmitTheParticles ();
				string selectedBiscuit = obj.name;
				// Resetting before PlayForward replays the scale pop from its start on every pick,
				// even while the previous pop is still running.
				Biscuit.gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
				Biscuit.gameObject.GetComponent<TweenScale> ().PlayForward ();
				Biscuit.mainTexture = Resources.Load ("Biscuits/" + selectedBiscuit) as Texture;
				Biscuit2.mainTexture = Resources.Load ("Biscuits/" + selectedBiscuit) as Texture;
			} else {
				// The item, its name and the tapped button's texture are set on InAppPurchases
				// before the popup is pushed, so they are in place when it opens.
				InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
				InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
				InAppPurchases.Instance.itemToUnlockTexture = obj.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);

			}
		}
	}

	public void onChocolateSelect(GameObject obj){
		// Resets to chocolate 1 in both solid and melted forms, so the two layers stay matched.
		if(obj.name == "0"){
            chocolateSolid.mainTexture = Resources.Load("chocolateSolid/1") as Texture;
            chocolateMelted.mainTexture = Resources.Load("chocolateMelted/1") as Texture;
            SoundManager.Instance.PlaytrashSound();
        }
        else
        {
            itemsToUnlock = GameManager.Instance.chocolatesDictionary[obj.name];

			SoundManager.Instance.PlayButtonClickSound ();
			if (!itemsToUnlock.isLocked) {
				// Step 2 becomes 3 here, which reveals stepElements[2] for the press stage.
				if (step == 2) {
					nextStep ();
				}
				EmitShineParticles.Instance.EmitTheParticles ();
				string selectedChocolate = obj.name;
				chocolateSolid.gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
				chocolateSolid.gameObject.GetComponent<TweenScale> ().PlayForward ();
                chocolateSolid.mainTexture = Resources.Load("chocolateSolid/" + selectedChocolate) as Texture;
                chocolateMelted.mainTexture = Resources.Load ("chocolateMelted/" + selectedChocolate) as Texture;
			} else {
				InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
				InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
				InAppPurchases.Instance.itemToUnlockTexture = obj.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);

			}
			
        }
	}

	public void onIceCreamSelect(GameObject obj){
        if (obj.name == "0")
        {
            // Null removes the layer rather than loading a default, unlike the biscuit and
            // chocolate resets.
            iceCream.mainTexture = null;
            SoundManager.Instance.PlaytrashSound();
        }
        else
        {

            itemsToUnlock = GameManager.Instance.iceCreamsDictionary[obj.name];

			SoundManager.Instance.PlayButtonClickSound ();
			if (!itemsToUnlock.isLocked) {
				// Ice cream advances only at step 5, which the press stages must reach first;
				// earlier picks change the texture but leave step alone.
				if (step == 5) {
					nextStep ();
				}
				EmitShineParticles.Instance.EmitTheParticles ();
				string selectedIceCream = obj.name;
				iceCream.gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
				iceCream.gameObject.GetComponent<TweenScale> ().PlayForward ();
				iceCream.mainTexture = Resources.Load ("IceCream/" + selectedIceCream) as Texture;
			} else {
				InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
				InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
				InAppPurchases.Instance.itemToUnlockTexture = obj.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);

			}
			

        }
	}

	public void onChocoTopingSelect(GameObject obj){
        if (obj.name == "0")
        {
            chocoTopping.mainTexture = null;
            SoundManager.Instance.PlaytrashSound();
        }
        else
        {

            itemsToUnlock = GameManager.Instance.chocolateToppingsDictionary[obj.name];

			SoundManager.Instance.PlayButtonClickSound ();
			if (!itemsToUnlock.isLocked) {
				// Step 6 goes to 7, revealing child 0 of stepElements[6] for the add-on stage.
				if (step == 6) {
					nextStep ();
				}
				EmitShineParticles.Instance.EmitTheParticles ();
				string selectedTopping = obj.name;
				chocoTopping.gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
				chocoTopping.gameObject.GetComponent<TweenScale> ().PlayForward ();
				chocoTopping.mainTexture = Resources.Load ("ChocoTopping/" + selectedTopping) as Texture;
			} else {
				InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
				InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
				InAppPurchases.Instance.itemToUnlockTexture = obj.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);

			}
			
        }
	}

	public void onAddOnSelect(GameObject obj){
       
       if (obj.name == "0")
        {
            addOn.mainTexture = null;
            SoundManager.Instance.PlaytrashSound();
        }
        else
        {

            itemsToUnlock = GameManager.Instance.addonsDictionary[obj.name];
            

            SoundManager.Instance.PlayButtonClickSound ();

			if(!itemsToUnlock.isLocked) {

				// The add-on layer ends the sequence: instead of calling nextStep, an unlocked
				// pick shows the next button whatever step is.
				nextButon.SetActive(true);

				EmitShineParticles.Instance.EmitTheParticles ();
				string selectedAddOn = obj.name;
				addOn.gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
				addOn.gameObject.GetComponent<TweenScale> ().PlayForward ();
				addOn.mainTexture = Resources.Load ("AddOn/" + selectedAddOn) as Texture;
			} else {
				InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
				InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
				InAppPurchases.Instance.itemToUnlockTexture = obj.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);

			}
            
        }
	}

	public void biscuitViewClicked(){

		// Hides child 0 of stepElements[0] if it is shown; for the other views this is the child
		// that nextStep turns on when their stage begins.
		if (stepElements [0].transform.GetChild (0).gameObject.activeInHierarchy) {
			stepElements [0].transform.GetChild (0).gameObject.SetActive(false);
		}

		SoundManager.Instance.PlayButtonClickSound ();

		if (!viewsBg.activeInHierarchy) {
			viewsBg.SetActive (true);
		}
		// Shows only views[0] and hides the rest; the other view handlers do the same with indices
		// 1 to 4. For example, chocolateViewClicked leaves views[1] active and the other four off.
		for (int i = 0; i < views.Length; i++) {
			if (i == 0) {
				views [i].SetActive (true);
			} else {
				views [i].SetActive (false);
			}
		}
	}

	public void chocolateViewClicked(){

		if (stepElements [1].transform.GetChild (0).gameObject.activeInHierarchy) {
			stepElements [1].transform.GetChild (0).gameObject.SetActive(false);
		}

		SoundManager.Instance.PlayButtonClickSound ();

		if (!viewsBg.activeInHierarchy) {
			viewsBg.SetActive (true);
		}

		for (int i = 0; i < views.Length; i++) {
			if (i == 1) {
				views [i].SetActive (true);
			} else {
				views [i].SetActive (false);
			}
		}
	}

	public void iceCreamViewClicked(){

		if (stepElements [4].transform.GetChild (0).gameObject.activeInHierarchy) {
			stepElements [4].transform.GetChild (0).gameObject.SetActive(false);
		}

		SoundManager.Instance.PlayButtonClickSound ();

		if (!viewsBg.activeInHierarchy) {
			viewsBg.SetActive (true);
		}

		for (int i = 0; i < views.Length; i++) {
			if (i == 2) {
				views [i].SetActive (true);
			} else {
				views [i].SetActive (false);
			}
		}	
	}

	public void chocoToppingViewClicked(){

		if (stepElements [5].transform.GetChild (0).gameObject.activeInHierarchy) {
			stepElements [5].transform.GetChild (0).gameObject.SetActive(false);
		}

		SoundManager.Instance.PlayButtonClickSound ();

		if (!viewsBg.activeInHierarchy) {
			viewsBg.SetActive (true);
		}

		for (int i = 0; i < views.Length; i++) {
			if (i == 3) {
				views [i].SetActive (true);
			} else {
				views [i].SetActive (false);
			}
		}	
	}

	public void addOnViewClicked(){

		if (stepElements [6].transform.GetChild (0).gameObject.activeInHierarchy) {
			stepElements [6].transform.GetChild (0).gameObject.SetActive(false);
		}

		SoundManager.Instance.PlayButtonClickSound ();

		if (!viewsBg.activeInHierarchy) {
			viewsBg.SetActive (true);
		}

		for (int i = 0; i < views.Length; i++) {
			if (i == 4) {
				views [i].SetActive (true);
			} else {
				views [i].SetActive (false);
			}
		}	
	}

	/// <summary>
	/// Switches to the final screen: it logs the screen view, requests the GAMEOVER ad and hides
	/// the banner before swapping objects.
	/// </summary>
	public void next(){
		GoogleAnalytics.LogScreenView ("Snack Making Final Screen");

		AdvertisementManager.Instance.ShowAd (eAdsLoop.GAMEOVER);//show interstitial ad
		AdvertisementManager.Instance.HideBannerAd ();

		EmitShineParticles.Instance.EmitTheParticles ();
		SoundManager.Instance.PlayButtonClickSound ();
		SoundManager.Instance.PlayFramSound ();
		foreach(GameObject obj in objsTobeOn){
			obj.SetActive (true);
		}

		// Runs after objsTobeOn, so an object listed in both arrays ends up off.
		foreach(GameObject obj in objsTobeOff){
			obj.SetActive (false);
		}
	}

	public void onHomeClicked(){
		SoundManager.Instance.PlayButtonClickSound ();

		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);
	}

	public void SharingClicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		NativeShareTest.Instance.OnShare ();
		buttons.SetActive (false);
		logos.SetActive (true);
		// Invoke finds OnButtonEnable by its name, so renaming that method stops the buttons from
		// coming back; buttons stay hidden and logos stay shown for 0.7 seconds after OnShare
		// returns.
		Invoke ("OnButtonEnable", 0.7f);
	}

	void OnButtonEnable(){
		buttons.SetActive (true);
		logos.SetActive (false);
	}

	public void onPlayAgain(){

		SoundManager.Instance.PlayButtonClickSound ();


		// gamelocked holds the state from the last UpdateUIChanges (at Start or after an unlock), not a fresh check.
		if (!gamelocked) {
			GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.GameSelection);    
		} else {

			// Finds the first locked game again in key order, the same order UpdateUIChanges used
			// for lockedIndex, so the item and the games texture refer to the same entry while
			// lock state is unchanged.
			foreach (string game in GameManager.Instance.gamesDictionary.Keys) {
				if (GameManager.Instance.gamesDictionary [game].isLocked) {
					itemsToUnlock = GameManager.Instance.gamesDictionary [game];
					break;
				}
			}

			GameManager.Instance.onUnlockCharacterClicked = true;

			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
			InAppPurchases.Instance.itemToUnlockTexture = games[lockedIndex];
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		
		}
	}


	#region Procedural
	/// <summary>
	/// Raises step by one and reveals the element for the new stage. A biscuit at step 1 gives 2,
	/// which activates child 0 of stepElements[1], whitens it and enables its collider. Chocolate
	/// at 2 gives 3, which only activates stepElements[2]. The press at 3 gives 4, which starts the
	/// marshmallow, Biscuit2 and the stepElements[2] child tween, then whitens and enables
	/// stepElements[3].
	/// </summary>
	public void nextStep(){
		step++;
		if (step == 3) {
			stepElements [step-1].SetActive (true);
		} else {
			// Step 4 uses step - 2 to animate the previous stage's child instead of activating its
			// own child 0.
			if (step == 4) {
				EmitShineParticles.Instance.EmitTheParticles ();
				marshmallowSolid.GetComponent<UITexture> ().enabled = true;
				stepElements [step - 2].transform.GetChild (0).gameObject.GetComponent<TweenPosition> ().enabled = true;
				Biscuit2.gameObject.SetActive (true);
			} else {
				stepElements [step - 1].transform.GetChild (0).gameObject.SetActive (true);
			}
			// Step 3 skips these two lines, so stepElements[2] gets no colour change or collider
			// here.
			stepElements [step - 1].GetComponent<UITexture> ().color = Color.white;

			//open collider
			stepElements [step-1].GetComponent<BoxCollider>().enabled = true;
		}

	}

	/// <summary>
	/// Disables the current stage's collider before nextStep raises step. At step 3, for example,
	/// it disables stepElements[2]'s collider, then step becomes 4.
	/// </summary>
	public void biscuitPressClicked(){
		stepElements [step - 1].GetComponent<BoxCollider> ().enabled = false;
		viewsBg.SetActive (false);
		EmitShineParticles.Instance.EmitTheParticles ();
		nextStep ();
		views [1].SetActive (false);
		biscuitGesture.SetActive (false);
		// After the press, the solid chocolate and marshmallow are swapped for their melted
		// versions.
		chocolateSolid.gameObject.SetActive (false);
		chocolateMelted.gameObject.SetActive (true);
		marshmallowSolid.gameObject.SetActive (false);
		marshmallowMelted.gameObject.SetActive (true);
		Biscuit2.gameObject.GetComponent<TweenPosition> ().enabled = true;

		//turn Tweens on
		stepElements [0].gameObject.GetComponent<TweenScale> ().enabled = true;
		stepElements [1].gameObject.GetComponent<TweenScale> ().enabled = true;
		stepElements [4].gameObject.GetComponent<TweenScale> ().enabled = true;
		stepElements [5].gameObject.GetComponent<TweenScale> ().enabled = true;
		stepElements [6].gameObject.GetComponent<TweenScale> ().enabled = true;
		
    }
	#endregion
}
