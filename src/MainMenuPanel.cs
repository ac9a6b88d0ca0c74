/*
 * Main menu. Start logs the screen view and picks the sound icon from the global AudioListener
 * volume. Each button plays a click and then pushes the chosen panel or opens more apps. The sound
 * button flips the volume between 0 and 1 and swaps the icon to match.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel {

	public Texture musicOn;
	public Texture musicOff;

	public UITexture soundButton;
    public UITexture playbutton;

    // Use this for initialization
    void Start () {
        GoogleAnalytics.LogScreenView("Main Menu Screen");
		// Only a volume of exactly 1 counts as on; any other value shows the off icon.
		if(AudioListener.volume == 1){
			soundButton.mainTexture = musicOn;
		} else {
			soundButton.mainTexture = musicOff;
		}
	}

	public void OnClickPrivacyPolicy(){
        SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
	}

	public void OnClickPlay(){
        SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.GameSelection);
	}

	public void OnClickMoreGames(){
        SoundManager.Instance.PlayButtonClickSound();
		GameManager.Instance.ShowMoreApps();
	}

	public void OnDailyBonusButtonClicked(){
	SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.DailyBonusPopup);
	}

	public void OnClickFeedBack(){
	SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.RateUsPanel);
	}
	public void OnClickStore(){
	SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.Store);
	}

	public void SoundOnBtnCallBack(){
        SoundManager.Instance.PlayButtonClickSound();
		// Only exactly 0 turns sound on. Any other volume, even a partial one, is muted, which
		// keeps the toggle in step with the icon rule in Start.
		if(AudioListener.volume == 0){
			AudioListener.volume = 1f;
			soundButton.mainTexture = musicOn;
		}
		else
		{
			AudioListener.volume = 0f;
			soundButton.mainTexture = musicOff;
		}



	}
}
