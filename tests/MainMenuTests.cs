/*
 * Checks the main menu's sound toggle and the buttons that push other panels, with navigation
 * started on the menu and the privacy policy, daily bonus and rate-us panels registered as popups.
 */
using UnityEngine;
using Xunit;
using GameState = GameNavigationController.GameState;

public class MainMenuTests
{
	MainMenuPanel menu;

	public MainMenuTests()
	{
		Scene.NewWorld();
		Scene.Managers();
		menu = Scene.Panel<MainMenuPanel>(GameState.MainMenu);
		// The sound button shows musicOn or musicOff according to the listener volume.
		menu.soundButton = Scene.Child(menu, "Sound", typeof(UITexture)).GetComponent<UITexture>();
		menu.musicOn = Resources.Load<Texture>("UI/On");
		menu.musicOff = Resources.Load<Texture>("UI/Off");
		Scene.Navigation(GameState.MainMenu, menu,
			Scene.Panel<PrivacyPolicyPanel>(GameState.PrivacyPolicy, true), Scene.Panel<BasePanel>(GameState.GameSelection),
			Scene.Panel<BasePanel>(GameState.Store), Scene.Panel<BasePanel>(GameState.DailyBonusPopup, true),
			Scene.Panel<BasePanel>(GameState.RateUsPanel, true));
	}

	[Fact]
	public void SoundButtonFlipsTheVolumeAndItsIcon()
	{
		MainMenuPanel shown = Scene.Shown<MainMenuPanel>();
		Assert.Equal(menu.musicOn, shown.soundButton.mainTexture);
		// Each press flips the volume between 0 and 1 and swaps the icon to match.
		shown.SoundOnBtnCallBack();
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(menu.musicOff, shown.soundButton.mainTexture);
		shown.SoundOnBtnCallBack();
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(menu.musicOn, shown.soundButton.mainTexture);

		// Half volume is not on: a new arrival shows music off, and the button mutes.
		AudioListener.volume = 0.5f;
		// Pushing the menu again creates a new instance whose setup reads the volume afresh.
		GameNavigationController.Instance.PushPanel(GameState.MainMenu);
		EngineHost.Step();
		MainMenuPanel again = Scene.Shown<MainMenuPanel>();
		Assert.NotSame(shown, again);
		Assert.Equal(menu.musicOff, again.soundButton.mainTexture);
		again.SoundOnBtnCallBack();
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void MenuButtonsPushTheirPanels()
	{
		MainMenuPanel shown = Scene.Shown<MainMenuPanel>();
		shown.OnClickPrivacyPolicy();
		EngineHost.Step();
		Assert.Equal(GameState.PrivacyPolicy, Scene.Shown<PrivacyPolicyPanel>().state);
		// OK closes the privacy popup, and the menu under it stays active because a popup never
		// hid it.
		Scene.Shown<PrivacyPolicyPanel>().OnOkButtonClicked();
		EngineHost.Step();
		Assert.Null(Scene.Shown<PrivacyPolicyPanel>());
		Assert.True(shown.gameObject.activeInHierarchy);

		GameManager.Instance.moreAppsURL = "store://more";
		shown.OnClickMoreGames();
		Assert.Contains("OpenURL: store://more", EngineHost.Log);
		shown.OnDailyBonusButtonClicked();
		shown.OnClickFeedBack();
		Assert.Contains("Panel shown: DailyBonusPopup", EngineHost.Log);
		Assert.Contains("Panel shown: RateUsPanel", EngineHost.Log);
		// The daily bonus and rate-us popups are popped off first; Play then hides the menu under
		// the full GameSelection panel and logs the screen view.
		GameNavigationController.Instance.PopMenuToState(GameState.MainMenu);
		shown.OnClickPlay();
		Assert.Contains("Panel shown: GameSelection", EngineHost.Log);
		Assert.False(shown.gameObject.activeInHierarchy);
		Assert.Contains("Screen view: Main Menu Screen", EngineHost.Log);
	}
}
