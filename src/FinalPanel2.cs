/*
 * Final screen for the steak game. Start gives the steak image to the EatingPaint object and
 * shares that material with a UITexture, so the eaten steak shows in the UI. It also shows the
 * chosen juice and add-on, fires celebration particles and logs a screen view. The next button
 * then shows as locked unless steaks "1" and "2" are both unlocked. The locked button fills
 * InAppPurchases with the steak to unlock and opens the watch-video popup.
 */
using UnityEngine;
using unitycoder_EatingPaint;

public class FinalPanel2 : BasePanel {

	public GameObject mpaint;
	public Texture steakImage;
	public GameObject steakUItexture;
	public GameObject[] addOnsOnScreen;
	public GameObject[] juicesOnScreen;
	public GameObject unlockNextButton;
	public GameObject lockNextButton;
	public GameObject lockNextButton1;
	public Texture[] frame;
	public GameObject eatingSteak;

	void Start () {
		mpaint.GetComponent<Renderer> ().material.mainTexture = steakImage;
		// Both objects now use the same material reference, so whatever EatingPaint draws into
		// mpaint's texture appears on the UITexture too.
		steakUItexture.GetComponent<UITexture> ().material = mpaint.GetComponent<Renderer> ().material;

		mpaint.gameObject.GetComponent<EatingPaint> ().InitializeEverything ();
		mpaint.gameObject.GetComponent<EatingPaint> ().ReadCurrentCustomBrush ();
        
        // juices holds an index as a string. Every entry is turned off first so only the chosen
        // one shows. int.Parse throws on non-numeric text, and an index past the array throws too.
        if (GameManager.Instance.juices != null)
        {
            for (int i = 0; i < juicesOnScreen.Length; i++)
            {
                juicesOnScreen[i].SetActive(false);
            }
            juicesOnScreen[int.Parse(GameManager.Instance.juices)].SetActive(true);
        }
        if (GameManager.Instance.addOns != null)
        {
            for (int i = 0; i < addOnsOnScreen.Length; i++)
            {
                addOnsOnScreen[i].SetActive(false);
            }
            addOnsOnScreen[int.Parse(GameManager.Instance.addOns)].SetActive(true);
        }
		EmitCelebrationParticle.Instance.EmitTheParticles();

        GoogleAnalytics.LogScreenView("Final Screen");

		// The dictionary indexer throws if key "1" or "2" is missing. With either steak locked,
		// both locked buttons show; only when both are unlocked does the open next button appear.
		if( GameManager.Instance.steakesDictionary["1"].isLocked || GameManager.Instance.steakesDictionary["2"].isLocked )
		{
			unlockNextButton.SetActive (false);
			lockNextButton.SetActive (true);
			lockNextButton1.SetActive (true);
		}
		else
		{
			unlockNextButton.SetActive (true);
			lockNextButton.SetActive (false);
			lockNextButton1.SetActive (false);
		}
	}
	void ShowAd(){
		AdvertisementManager.Instance.HideBannerAd();
		AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
	}

	public void HomeButton(){
        SoundManager.Instance.PlayButton1ClickSound();
        GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);
	}

	public void PLayAgainButton(){
        SoundManager.Instance.PlayButton1ClickSound();
        GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.SelectionScene2);
	}

	public void MoreGamesButton(){
        SoundManager.Instance.PlayButton1ClickSound();
        GameManager.Instance.ShowMoreApps();
	}

	public void SharingButton(){
        SoundManager.Instance.PlayButton1ClickSound();
        NativeShareTest.Instance.OnShare();
	}

	public void PLayAgainLockedButton(){
        SoundManager.Instance.PlayButton1ClickSound();
        // Steak "1" wins when both are locked. The else branch offers "2" with frame[1], which
        // matches Start showing this button only when at least one steak is locked.
        if ( GameManager.Instance.steakesDictionary["1"].isLocked )
		{
			InAppPurchases.Instance.itemToUnlock = GameManager.Instance.steakesDictionary["1"] ;
			InAppPurchases.Instance.itemToUnlockText = "Beaf";
			InAppPurchases.Instance.itemToUnlockTexture = frame[0];
		}
		else
		{
			InAppPurchases.Instance.itemToUnlock = GameManager.Instance.steakesDictionary["2"];
			InAppPurchases.Instance.itemToUnlockText = "Fish";
			InAppPurchases.Instance.itemToUnlockTexture = frame[1];
		}
		// The popup is pushed on top of this panel, not swapped in, so this screen stays beneath
		// it.
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
	}
}
