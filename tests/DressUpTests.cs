/*
 * Builds a dress-up panel with four item views, the character's slots, a photo screen inside it
 * and a video popup, then drives it through the panel's handlers, simulated time and PlayerPrefs.
 * The constructor pushes GameSelection and then DressUp and steps once, so each test starts on the
 * shown DressUp with the selection screen behind it. An item's lock is the Lock child of its
 * button, and Locks turns a view's locks into a string. A game counts as locked when a PlayerPrefs
 * key such as 2_Mall holds True. Video rewards unlock items and games, and the tests check the
 * change on the screen that is already open.
 */
using UnityEngine;
using Xunit;
using GameState = GameNavigationController.GameState;

public class DressUpTests
{
	SoundManager sound;
	DressUp dress;

	public DressUpTests()
	{
		Scene.NewWorld();
		sound = Scene.Managers();
		// The dress-up music is loaded here so the first test can expect it to be the clip playing
		// on arrival.
		sound.dressupBGSound = Resources.Load<AudioClip>("Sounds/DressUp");
		GameManager.Instance.moreAppsURL = "store://more";
		DressUp d = Scene.Panel<DressUp>(GameState.DressUp);
		d.viewsBg = Scene.Child(d, "ViewsBg");
		d.viewsBg.SetActive(false);
		// Views in the order the tests index them: 0 cap (dressed through onHairSelect), 1 shirts,
		// 2 shorts, 3 shoes.
		d.views = new[] { View(d.viewsBg, "CapView", 8), View(d.viewsBg, "ShirtsView", 7), View(d.viewsBg, "ShortsView", 7), View(d.viewsBg, "ShoeView", 7) };
		d.eyesOpen = Scene.Child(d, "EyesOpen");
		d.eyesClose = Scene.Child(d, "EyesClose");
		d.eyesClose.SetActive(false);
		d.hair = Scene.Child(d, "Hair", typeof(UITexture)).GetComponent<UITexture>();
		d.shirts = Slot(d, "Shirt");
		d.shorts = Slot(d, "Shorts");
		d.shoe = Slot(d, "Shoe");
		d.firstItem = Scene.Child(d, "FirstItem", typeof(TweenScale));
		d.gameLock = Scene.Child(d, "GameLock");
		d.gameLock.SetActive(false);
		d.nextButton = Scene.Child(d, "Next");
		d.nextButton.SetActive(false);
		// Index 1, the Mall, is the icon the popup must show while the Mall is locked.
		d.games = new[] { Resources.Load<Texture2D>("Games/Cafe"), Resources.Load<Texture2D>("Games/Mall"), Resources.Load<Texture2D>("Games/Salon") };
		// The photo screen sits in the dress-up panel and comes on with Next.
		GameObject photo = Scene.Child(d, "Photo", typeof(PhotoPanelScript));
		photo.SetActive(false);
		PhotoPanelScript p = photo.GetComponent<PhotoPanelScript>();
		p.selectionLock = Scene.Child(photo, "SelectionLock");
		p.buttons = Scene.Child(photo, "Buttons");
		p.logos = Scene.Child(photo, "Logos");
		p.logos.SetActive(false);
		p.gamesInGridIcons = d.games;
		// Next turns the photo screen on and the views backdrop and Next off, which the photo
		// share test checks.
		d.objsTobeOn = new[] { photo };
		d.objsTobeOff = new[] { d.viewsBg, d.nextButton };
		WatchVideoPopup w = Scene.Panel<WatchVideoPopup>(GameState.WatchVideoPopup, true);
		w.itemToUnlockTexture = Scene.Child(w, "Icon", typeof(UITexture)).GetComponent<UITexture>();
		w.itemToUnloclText = Scene.Child(w, "Name", typeof(UILabel)).GetComponent<UILabel>();
		Scene.Navigation(GameState.MainMenu, Scene.Panel<BasePanel>(GameState.MainMenu), Scene.Panel<BasePanel>(GameState.GameSelection),
			d, w, Scene.Panel<BasePanel>(GameState.CongratzPopup, true), Scene.Panel<BasePanel>(GameState.RateUsPanel, true));
		GameNavigationController.Instance.PushPanel(GameState.GameSelection);
		GameNavigationController.Instance.PushPanel(GameState.DressUp);
		// One Step lets the DressUp push take effect before the panel is picked up.
		EngineHost.Step();
		dress = Scene.Shown<DressUp>();
	}

	// A view: its first child holds one button per item, named by key ("0" removes), each with its lock as child 0.
	static GameObject View(GameObject bg, string name, int count)
	{
		GameObject view = Scene.Child(bg, name);
		GameObject items = Scene.Child(view, "Items");
		// i runs up to count inclusive, so a view has count + 1 buttons and key 0, the remove
		// button, has no lock; CapView with 8 gets keys 0 to 8.
		for (int i = 0; i <= count; i++)
		{
			GameObject button = Scene.Child(items, i.ToString(), typeof(UITexture));
			button.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Buttons/" + name + i);
			if (i > 0)
				Scene.Child(button, "Lock");
		}
		view.SetActive(false);
		return view;
	}

	static UITexture Slot(Component parent, string name)
	{
		TweenScale tween = Scene.Child(parent, name, typeof(UITexture), typeof(TweenScale)).GetComponent<TweenScale>();
		// Starting from half scale lets a test see a freshly chosen item grow back to 1.
		tween.from = new Vector3(0.5f, 0.5f, 1f);
		tween.enabled = false;
		return tween.GetComponent<UITexture>();
	}

	/// <summary>
	/// Child 0 of a view is its Items holder, so key k is the button named k.
	/// </summary>
	static GameObject Item(GameObject view, int key) { return view.transform.GetChild(0).GetChild(key).gameObject; }

	static string Locks(GameObject view)
	{
		string locks = "";
		// Starts at key 1 because key 0 has no lock; ShoeView with keys 1 to 4 open and 5 to 7
		// locked gives "----LLL".
		for (int i = 1; i < view.transform.GetChild(0).childCount; i++)
			locks += Item(view, i).transform.GetChild(0).gameObject.activeSelf ? "L" : "-";
		return locks;
	}

	// Next swaps the dress-up for its photo screen.
	static PhotoPanelScript Photo(DressUp shown)
	{
		shown.next();
		EngineHost.Step();
		return Scene.Shown<PhotoPanelScript>();
	}

	// A save in which the Mall is still locked.
	static void LockMall() { PlayerPrefs.SetString("2_Mall", "True"); }

	[Fact]
	public void ArrivalSwitchesMusicBlinksShowsNextAndTheLocks()
	{
		Assert.Equal(sound.dressupBGSound, sound.GetComponent<AudioSource>().clip);
		Assert.True(sound.GetComponent<AudioSource>().isPlaying);
		// Arrival locks: the cap and shirt views open their first three items, shorts and shoes
		// their first four.
		Assert.Equal(new[] { "---LLLLL", "---LLLL", "----LLL", "----LLL" }, System.Array.ConvertAll(dress.views, Locks));
		// Eyes close between 4.9 and 5.1 s, open again within 0.3 s, and are closed again by 10.1
		// s, when Next has also appeared.
		EngineHost.Run(4.9f);
		Assert.False(dress.eyesClose.activeSelf);
		Assert.False(dress.nextButton.activeSelf);
		EngineHost.Run(0.2f);
		Assert.True(dress.eyesClose.activeSelf);
		Assert.False(dress.eyesOpen.activeSelf);
		EngineHost.Run(0.3f);
		Assert.True(dress.eyesOpen.activeSelf);
		Assert.False(dress.eyesClose.activeSelf);
		EngineHost.Run(4.7f);
		Assert.True(dress.eyesClose.activeSelf);
		Assert.True(dress.nextButton.activeSelf);
	}

	[Fact]
	public void ItemsGoOnTheCharacterZeroRemovesAndLockedOnesOfferAVideo()
	{
		GameObject shoes = dress.views[3];
		// Shoe 2 is open: it goes on the character, its scale tween starts from half size, and one
		// shine particle is emitted.
		dress.onShoeSelect(Item(shoes, 2));
		EngineHost.Step();
		Assert.Equal("2", dress.shoe.mainTexture.name);
		Assert.True(dress.shoe.GetComponent<TweenScale>().enabled);
		Assert.True(dress.shoe.transform.localScale.x < 1f);
		Assert.Equal(1, EmitShineParticles.Instance.GetComponent<ParticleEmitter>().particleCount);
		// After 1.1 s the tween has brought the shoe back to full scale.
		EngineHost.Run(1.1f);
		Assert.Equal(1f, dress.shoe.transform.localScale.x);
		dress.onHairSelect(Item(dress.views[0], 3));
		dress.onShirtSelect(Item(dress.views[1], 1));
		dress.onShortSelect(Item(dress.views[2], 4));
		Assert.Equal(new[] { "3", "1", "4" }, new[] { dress.hair.mainTexture.name, dress.shirts.mainTexture.name, dress.shorts.mainTexture.name });
		// Key 0 removes the worn item, leaving the slot with no texture.
		dress.onShoeSelect(Item(shoes, 0));
		dress.onShirtSelect(Item(dress.views[1], 0));
		Assert.Null(dress.shoe.mainTexture);
		Assert.Null(dress.shirts.mainTexture);

		// Shoe 6 is locked, so it must open the video popup with the name Shoe and that button's
		// picture, leaving the slot empty.
		dress.onShoeSelect(Item(shoes, 6));
		EngineHost.Step();
		WatchVideoPopup popup = Scene.Shown<WatchVideoPopup>();
		Assert.Equal("Shoe", popup.itemToUnloclText.text);
		Assert.Same(Item(shoes, 6).GetComponent<UITexture>().mainTexture, popup.itemToUnlockTexture.mainTexture);
		Assert.Null(dress.shoe.mainTexture);
		// The video's reward unlocks that shoe, and the open screen drops its lock.
		popup.OnWatchVideoButtonClicked();
		EngineHost.Step();
		// Only key 6 lost its lock: keys 1 to 4 open, 5 locked, 6 open, 7 locked.
		Assert.Equal("----L-L", Locks(shoes));
		dress.onShoeSelect(Item(shoes, 6));
		Assert.Equal("6", dress.shoe.mainTexture.name);
	}

	[Fact]
	public void ViewButtonsShowOneViewAndTheFirstOpensTheBackdrop()
	{
		dress.shortsViewClicked();
		Assert.True(dress.viewsBg.activeSelf);
		// Opening the first view shows the backdrop and stops the hint tween on the first item.
		Assert.False(dress.firstItem.GetComponent<TweenScale>().enabled);
		Assert.Equal(new[] { false, false, true, false }, System.Array.ConvertAll(dress.views, v => v.activeSelf));
		dress.hairViewClicked();
		dress.shirtsViewClicked();
		Assert.Equal(new[] { false, true, false, false }, System.Array.ConvertAll(dress.views, v => v.activeSelf));
		dress.shoeViewClicked();
		Assert.Equal(new[] { false, false, false, true }, System.Array.ConvertAll(dress.views, v => v.activeSelf));
	}

	[Fact]
	public void PlayAgainLeavesOrOffersTheFirstLockedGameAndHomeGoesToTheMenu()
	{
		// With nothing saved as locked, play again goes straight back to game selection.
		Assert.False(dress.gameLock.activeSelf);
		dress.onPlayAgain();
		EngineHost.Step();
		Assert.Equal(GameState.GameSelection, Scene.Shown<BasePanel>().state);

		LockMall();
		GameNavigationController.Instance.PushPanel(GameState.DressUp);
		EngineHost.Step();
		dress = Scene.Shown<DressUp>();
		// With the Mall saved as locked, a fresh DressUp shows its game lock, and play again
		// offers the Mall through the video popup.
		Assert.True(dress.gameLock.activeSelf);
		dress.onPlayAgain();
		EngineHost.Step();
		Assert.Equal("Mall", Scene.Shown<WatchVideoPopup>().itemToUnloclText.text);
		Assert.Same(dress.games[1], Scene.Shown<WatchVideoPopup>().itemToUnlockTexture.mainTexture);
		// onUnlockCharacterClicked must be set for this game unlock as well.
		Assert.True(GameManager.Instance.onUnlockCharacterClicked);
		Scene.Shown<WatchVideoPopup>().OnWatchVideoButtonClicked();
		EngineHost.Step();
		Assert.False(dress.gameLock.activeSelf);
		dress.onPlayAgain();
		EngineHost.Step();
		Assert.Equal(GameState.GameSelection, Scene.Shown<BasePanel>().state);

		// Back once more to check that Home ends on the main menu.
		GameNavigationController.Instance.PushPanel(GameState.DressUp);
		EngineHost.Step();
		dress = Scene.Shown<DressUp>();
		dress.onHomeClicked();
		EngineHost.Step();
		Assert.Equal(GameState.MainMenu, Scene.Shown<BasePanel>().state);
	}

	[Fact]
	public void PhotoScreenSharesWithLogosAndItsButtonsGoWhereWritten()
	{
		PhotoPanelScript photo = Photo(dress);
		Assert.False(dress.viewsBg.activeSelf);
		Assert.Contains(EngineHost.Log, line => line.StartsWith("Interstitial shown"));
		photo.SharingButtonClick();
		// At 0.6 s the buttons are hidden and the logos shown while the image is shared; by 0.8 s
		// both are back as before.
		EngineHost.Run(0.6f);
		Assert.False(photo.buttons.activeSelf);
		Assert.True(photo.logos.activeSelf);
		Assert.Contains("Shared image 1280x720", EngineHost.Log);
		EngineHost.Run(0.2f);
		Assert.True(photo.buttons.activeSelf);
		Assert.False(photo.logos.activeSelf);

		photo.MoreButtonClick();
		Assert.Contains("OpenURL: store://more", EngineHost.Log);
		photo.OnClickFeedBack();
		// Feedback must open the rate-us panel, and Home must return to the main menu.
		Assert.Contains("Panel shown: RateUsPanel", EngineHost.Log);
		photo.HomeButtonClick();
		EngineHost.Step();
		Assert.Equal(GameState.MainMenu, Scene.Shown<BasePanel>().state);
	}

	[Fact]
	public void PhotoPlayAgainGoesToSelectionUntilUpdateFindsALockedGame()
	{
		PhotoPanelScript photo = Photo(dress);
		// A locked game is only noticed once UpdateUIChanges is broadcast (a reward or a purchase).
		LockMall();
		photo.NextToPlayAgain();
		EngineHost.Step();
		// The saved lock alone changes nothing here: no popup, straight to selection.
		Assert.Null(Scene.Shown<WatchVideoPopup>());
		Assert.Equal(GameState.GameSelection, Scene.Shown<BasePanel>().state);

		GameNavigationController.Instance.PushPanel(GameState.DressUp);
		EngineHost.Step();
		photo = Photo(Scene.Shown<DressUp>());
		// The broadcast makes the open photo screen notice the locked Mall and show its selection
		// lock.
		NGUITools.Broadcast("UpdateUIChanges");
		Assert.True(photo.selectionLock.activeSelf);
		photo.NextToPlayAgain();
		EngineHost.Step();
		Assert.Equal("Mall", Scene.Shown<WatchVideoPopup>().itemToUnloclText.text);
		Assert.Same(photo.gamesInGridIcons[1], Scene.Shown<WatchVideoPopup>().itemToUnlockTexture.mainTexture);
		Assert.True(GameManager.Instance.onUnlockCharacterClicked);

		// Unlocked by the video, the Mall no longer holds play again back.
		Scene.Shown<WatchVideoPopup>().OnWatchVideoButtonClicked();
		EngineHost.Step();
		Assert.False(photo.selectionLock.activeSelf);
		photo.NextToPlayAgain();
		EngineHost.Step();
		Assert.Equal(GameState.GameSelection, Scene.Shown<BasePanel>().state);
	}
}
