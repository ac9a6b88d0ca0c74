/*
 * Runs an end-of-game panel. On start it plays the frame sound, hides the lock marker and replaces
 * the banner ad with a game-over ad. UpdateUIChanges records the first locked game and its
 * position, and NextToPlayAgain reads that record to go either to game selection or to the unlock
 * popup. Sharing hides the buttons behind the logos for a moment.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhotoPanelScript : MonoBehaviour {

	private BaseItem itemsToUnlock = null;

	public GameObject selectionLock;
	public Texture2D[] gamesInGridIcons;

	private bool isLocked = false;
	private int lockIndex = 0;
	public GameObject buttons,logos;
	// Use this for initialization

	void Start () {
		SoundManager.Instance.PlayFramSound ();
		selectionLock.SetActive (false);
        AdvertisementManager.Instance.HideBannerAd();
        AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
	}

    public void UpdateUIChanges()
    {
        // count is the number of keys visited before the first locked one, so lockIndex is that
        // game's position in the dictionary's key order: if the third key is locked, lockIndex is
        // 2.
        var count = 0;
        // The lock marker and flag are reset first, so they stay off when no game is locked.
        selectionLock.SetActive(false);
        isLocked = false;
        foreach (string key in GameManager.Instance.gamesDictionary.Keys)
        {
            if (GameManager.Instance.gamesDictionary[key].isLocked)
            {
                selectionLock.SetActive(true);
                itemsToUnlock = GameManager.Instance.gamesDictionary[key];
                lockIndex = count;
                isLocked = true;
                break;
            }
            count++;
        }
    }

	public void HomeButtonClick(){
		SoundManager.Instance.StopInGameLoop ();
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);
	}

    public void SharingButtonClick()
    {
       
        SoundManager.Instance.PlayButtonClickSound();
        NativeShareTest.Instance.OnShare();

        buttons.SetActive(false);
        logos.SetActive(true);

        // The method is called by its name string, so renaming OnButtonEnable stops the buttons
        // from coming back.
        Invoke("OnButtonEnable", 0.7f);
    }

    private void OnButtonEnable()
    {
        buttons.SetActive(true);
        logos.SetActive(false);
    }

    public void MoreButtonClick(){
		SoundManager.Instance.StopInGameLoop ();
		SoundManager.Instance.PlayButtonClickSound ();
		GameManager.Instance.ShowMoreApps ();
	}

	public void NextToPlayAgain(){
		// isLocked is only set in UpdateUIChanges; if that never ran, this always goes to game
		// selection.
		if (!isLocked) {
			SoundManager.Instance.StopInGameLoop ();
			SoundManager.Instance.PlayButtonClickSound ();
			GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.GameSelection);
		} else {
          
            // These values are set before PushPanel, so they are in place when the popup opens.
            GameManager.Instance.onUnlockCharacterClicked = true;
            InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
            InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;
            // gamesInGridIcons must follow the dictionary's key order and hold at least lockIndex
            // + 1 icons.
            InAppPurchases.Instance.itemToUnlockTexture = gamesInGridIcons[lockIndex];
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
        }
	}

    public void OnClickFeedBack()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPanel);
    }
}
