/*
 * Checks the unlock flows: game and food selection, the watch-video, try-later and congratulation
 * popups, the store, the daily bonus and the surprise box. The constructor builds a new world and
 * managers and configures panels by hand with tiles, icons and parts, while Go adds the remaining
 * panels and starts navigation, so a fact can edit the catalogue between the two. Facts call panel
 * button methods, step or run the host and assert on log lines, on which tiles or covers are
 * active and on GameManager's lock flags. The test switches on RewardBasedVideoAd and BillingStore
 * choose whether a video is loaded and whether the purchase is paid.
 */
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using GameState = GameNavigationController.GameState;

public class UnlockTests
{
	/// <summary>
	/// Panels kept from the constructor so facts can compare their art with what a popup shows.
	/// </summary>
	GameSelection games;
	FoodSelection food;
	StorePanel store;
	DailyBonusPopup bonus;
	SurprizeBox box;
	/// <summary>
	/// A 120 by 600 icon; the pizza popup's sizes keep its 1:5 shape, 18 by 90 in the watch popup
	/// and 58 by 290 in the congratulation.
	/// </summary>
	Texture2D tall = new Texture2D(120, 600);
	/// <summary>
	/// The popups built here come first and Go appends the rest, so one Navigation call registers
	/// them all.
	/// </summary>
	List<BasePanel> panels = new List<BasePanel>();

	public UnlockTests()
	{
		Scene.NewWorld();
		Scene.Managers();
		games = Scene.Panel<GameSelection>(GameState.GameSelection);
		// Each game tile gets a Lock cover as child 0; the gesture tiles have no cover and start
		// inactive.
		games.gamesInGrid = Tiles(games, 3, "Lock");
		games.gestures = Tiles(games, 3, null);
		games.gamesInGridIcons = new[] { Art("Mall"), Art("Cafe"), Art("Salon") };
		games.BgTween = Part<TweenPosition>(games, "Bg");
		// Starting disabled with to.x at 500 means the 0 and -671 the first fact reads were set by
		// GameSelection.
		games.BgTween.enabled = false;
		games.BgTween.to = new Vector3(500, 0, 0);
		box = Scene.Child(games, "Box", typeof(TweenScale), typeof(SurprizeBox)).GetComponent<SurprizeBox>();
		box.GetComponent<TweenScale>().from = Vector3.zero;
		// Offered in this order: the box fact sees Decoration 1 first and Decoration 4 next.
		box.categoriesText = new[] { "Decoration 1", "Decoration 4" };
		box.categoriesTextures = new Texture[] { Art("D1"), Art("D4") };
		food = Scene.Panel<FoodSelection>(GameState.FoodSelection);
		food.gamesInGrid = Tiles(food, 4, "Lock");
		// Index 2, the pizza tile, gets the tall texture whose shape the popups keep.
		food.gamesInGridIcons = new[] { Art("CupCake"), Art("Steak"), tall, Art("Drinks") };
		WatchVideoPopup watch = Scene.Panel<WatchVideoPopup>(GameState.WatchVideoPopup, true);
		watch.itemToUnlockTexture = Part<UITexture>(watch, "Icon");
		watch.itemToUnloclText = Part<UILabel>(watch, "Name");
		CongratzPopup congratz = Scene.Panel<CongratzPopup>(GameState.CongratzPopup, true);
		congratz.imageHolder = Part<UITexture>(congratz, "Icon");
		congratz.imageName = Part<UILabel>(congratz, "Name");
		// A disabled alpha tween lets facts see when the closing fade starts.
		congratz.gameObject.AddComponent<TweenAlpha>().enabled = false;
		StoreCongratzPopup bought = Scene.Panel<StoreCongratzPopup>(GameState.StoreCongratzPopup, true);
		bought.gameObject.AddComponent<TweenAlpha>().enabled = false;
		panels.AddRange(new BasePanel[] { watch, congratz, bought });
		store = Scene.Panel<StorePanel>(GameState.Store);
		store.watchVideoButtons = new UITexture[3];
		for (int i = 0; i < 3; i++)
			store.watchVideoButtons[i] = Part<UITexture>(store, "Watch" + i, typeof(BoxCollider), typeof(UIButton));
		store.itemsTextures = new Texture[] { Art("Veggies"), Art("Eggs"), Art("Bacons") };
		store.buyButton = Part<UIButton>(store, "Buy", typeof(BoxCollider), typeof(UITexture));
		store.watchButtonGreyed = Art("WatchGrey");
		store.buyButtonGreyed = Art("BuyGrey");
		bonus = Scene.Panel<DailyBonusPopup>(GameState.DailyBonusPopup, true);
		// Nine tick tiles start inactive; the bonus fact reads which ones the popup turns on.
		bonus.tick = Tiles(bonus, 9, null);
	}

	static Texture2D Art(string name)
	{
		return Resources.Load<Texture2D>(name);
	}

	static T Part<T>(Component parent, string name, params System.Type[] more) where T : Component
	{
		GameObject go = Scene.Child(parent, name, more);
		// Adds T only when none came with more, so Part<UIButton> listing UIButton reuses that
		// component.
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	/// <summary>
	/// Tiles are named Tile0 onward; with a cover name each holds that cover as child 0, otherwise
	/// the tile starts inactive and serves as a hint or tick.
	/// </summary>
	static GameObject[] Tiles(BasePanel panel, int count, string cover)
	{
		GameObject[] tiles = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			tiles[i] = Scene.Child(panel, "Tile" + i);
			if (cover != null) Scene.Child(tiles[i], cover);
			else tiles[i].SetActive(false);
		}
		return tiles;
	}

	[Fact]
	public void GameSelectionHidesCoversHintsTheFirstUnplayedGameAndOpensIt()
	{
		PlayerPrefs.SetString("3_Salon", "True"); // a save where the Salon is still locked
		Go(GameState.GameSelection);
		GameSelection shown = Scene.Shown<GameSelection>();
		// Only the third tile's cover stays on.
		Assert.Equal("001", Shown(shown.gamesInGrid, 0));
		// The hint moves as games are marked played: none gives "100", Cafe gives "010" with the
		// background at 0, Mall too gives "001" at -671, and all three give "000".
		Assert.Equal("100", Shown(shown.gestures));
		Game.Cafe_Played = true;
		Push(GameState.GameSelection);
		Assert.Equal("010", Shown(Scene.Shown<GameSelection>().gestures));
		Assert.Equal(0f, Scene.Shown<GameSelection>().BgTween.to.x);
		Game.Mall_Played = true;
		Push(GameState.GameSelection);
		Assert.Equal("001", Shown(Scene.Shown<GameSelection>().gestures));
		Assert.Equal(-671f, Scene.Shown<GameSelection>().BgTween.to.x);
		Game.Salon_Played = true;
		Push(GameState.GameSelection);
		shown = Scene.Shown<GameSelection>();
		Assert.Equal("000", Shown(shown.gestures));

		ParticleEmitter shine = EmitShineParticles.Instance.GetComponent<ParticleEmitter>();
		int shines = shine.particleCount;
		// Resturan adds one shine particle at once and opens food selection between 0.9 and 1.1
		// later, showing a banner.
		shown.Resturan();
		Assert.Equal(shines + 1, shine.particleCount);
		EngineHost.Run(0.9f);
		Assert.DoesNotContain("Panel shown: FoodSelection", EngineHost.Log);
		EngineHost.Run(0.2f);
		Assert.Contains("Panel shown: FoodSelection", EngineHost.Log);
		Assert.Contains(EngineHost.Log, l => l.StartsWith("Banner shown"));

		// A locked game offers itself through the watch-video popup; cancel ends that unlock.
		GameNavigationController.Instance.PopMenu();
		EngineHost.Step();
		shown.Salon();
		EngineHost.Step();
		WatchVideoPopup popup = Watch;
		Assert.Equal("Salon", popup.itemToUnloclText.text);
		Assert.Same(games.gamesInGridIcons[2], popup.itemToUnlockTexture.mainTexture);
		// The flag is raised while the offer is open; cancel clears it and closes the popup.
		Assert.True(Game.onUnlockCharacterClicked);
		popup.OnCancelButtonClicked();
		EngineHost.Step();
		Assert.False(Game.onUnlockCharacterClicked);
		Assert.Null(Watch);
	}

	[Fact]
	public void FoodSelectionOpensUnlockedFoodsAndOffersLockedOnes()
	{
		Go(GameState.FoodSelection);
		FoodSelection shown = Scene.Shown<FoodSelection>();
		// The first two tiles are uncovered and the last two covered.
		Assert.Equal("0011", Shown(shown.gamesInGrid, 0));
		// Unlocked foods open after a delay: the cupcake opens MakingPanel and the steak
		// SelectionScene2.
		shown.cupcake();
		EngineHost.Run(1.1f);
		shown.steak();
		EngineHost.Run(1.1f);
		Assert.Contains("Panel shown: MakingPanel", EngineHost.Log);
		Assert.Contains("Panel shown: SelectionScene2", EngineHost.Log);
		GameNavigationController.Instance.PopMenuToState(GameState.FoodSelection);
		// Back on food selection, the locked drinks tile offers itself with icon 3.
		shown.drinks();
		EngineHost.Step();
		Assert.Equal("Drinks", Watch.itemToUnloclText.text);
		Assert.Same(food.gamesInGridIcons[3], Watch.itemToUnlockTexture.mainTexture);
	}

	[Fact]
	public void WatchedVideoUnlocksTheItemEverywhereAndCongratulates()
	{
		Go(GameState.FoodSelection);
		FoodSelection shown = Scene.Shown<FoodSelection>();
		shown.pizza();
		EngineHost.Step();
		WatchVideoPopup popup = Watch;
		Assert.Equal("Pizza", popup.itemToUnloclText.text);
		Assert.Equal(new[] { 18, 90 }, new[] { popup.itemToUnlockTexture.width, popup.itemToUnlockTexture.height });
		// Watching closes the popup, unlocks food "3", uncovers tile 2 and congratulates.
		popup.OnWatchVideoButtonClicked();
		EngineHost.Step();
		Assert.Contains("Panel closed: WatchVideoPopup", EngineHost.Log);
		Assert.False(Game.foodDictionary["3"].isLocked);
		Assert.Equal("0001", Shown(shown.gamesInGrid, 0));
		CongratzPopup congratz = Scene.Shown<CongratzPopup>();
		Assert.Equal("Pizza", congratz.imageName.text);
		Assert.Equal(new[] { 58, 290 }, new[] { congratz.imageHolder.width, congratz.imageHolder.height });
		// The congratulation's fade starts between 4.9 and 5.1 and the popup closes within a
		// further second.
		EngineHost.Run(4.9f);
		Assert.False(congratz.GetComponent<TweenAlpha>().enabled);
		EngineHost.Run(0.2f);
		Assert.True(congratz.GetComponent<TweenAlpha>().enabled);
		EngineHost.Run(1f);
		Assert.Contains("Panel closed: CongratzPopup", EngineHost.Log);
		// A new world and managers still see food "3" unlocked.
		EngineHost.NewWorld();
		Scene.Managers();
		Assert.False(Game.foodDictionary["3"].isLocked);
	}

	[Fact]
	public void WithoutAVideoTheTryLaterPopupOpensAndStoreSwapsThePopup()
	{
		Go(GameState.FoodSelection);
		// With no video loaded, watching leaves drinks locked and opens the try-later popup
		// instead of congratulating.
		RewardBasedVideoAd.SetVideoLoadedForTests(false);
		Scene.Shown<FoodSelection>().drinks();
		EngineHost.Step();
		Watch.OnWatchVideoButtonClicked();
		EngineHost.Step();
		Assert.True(Game.foodDictionary["4"].isLocked);
		Assert.DoesNotContain("Panel shown: CongratzPopup", EngineHost.Log);
		Scene.Shown<TryLaterVideoPopup>().OnOKButtonClicked();
		EngineHost.Step();
		Assert.Null(Scene.Shown<TryLaterVideoPopup>());
		Scene.Shown<FoodSelection>().drinks();
		EngineHost.Step();
		// The store button closes the popup and replaces food selection with the store.
		Watch.OnStoreButtonClicked();
		EngineHost.Step();
		Assert.Null(Watch);
		Assert.Null(Scene.Shown<FoodSelection>());
		Assert.NotNull(Scene.Shown<StorePanel>());
	}

	[Fact]
	public void EverythingBoughtFromTheTryLaterPopupClosesItAndCongratulatesOverTheFood()
	{
		Go(GameState.FoodSelection);
		RewardBasedVideoAd.SetVideoLoadedForTests(false);
		// Paid, unlock everything from try-later unlocks drinks, closes try-later and shows the
		// store congratulation over the food selection.
		BillingStore.SetPaidForTests("unlock_everything", true);
		Scene.Shown<FoodSelection>().drinks();
		EngineHost.Step();
		Watch.OnWatchVideoButtonClicked();
		EngineHost.Step();
		Scene.Shown<TryLaterVideoPopup>().OnUnlockEverythingClicked();
		EngineHost.Step();
		Assert.False(Game.foodDictionary["4"].isLocked);
		Assert.Null(Scene.Shown<TryLaterVideoPopup>());
		Assert.NotNull(Scene.Shown<StoreCongratzPopup>());
		Assert.NotNull(Scene.Shown<FoodSelection>());
	}

	[Fact]
	public void StoreOffersTheLockedCategoriesByVideo()
	{
		// Category 5 starts unlocked, so watch button 1 is greyed and disabled while 0 and 2 stay
		// usable.
		Game.categoriesList["5"].isLocked = false;
		Go(GameState.FoodSelection);
		Push(GameState.Store);
		StorePanel shown = Scene.Shown<StorePanel>();
		Assert.Equal(new[] { null, store.watchButtonGreyed, null }, System.Array.ConvertAll(shown.watchVideoButtons, b => b.mainTexture));
		Assert.Equal(new[] { true, false, true }, System.Array.ConvertAll(shown.watchVideoButtons, b => b.GetComponent<UIButton>().isEnabled));
		// Category one's video closes the store, unlocks categoriesList["4"] and names Veggies
		// Category.
		shown.OnCategoryOneClicked();
		EngineHost.Step();
		Assert.Contains("Panel closed: Store", EngineHost.Log);
		Assert.False(Game.categoriesList["4"].isLocked);
		Assert.Equal("Veggies Category", Scene.Shown<CongratzPopup>().imageName.text);
		// After 6.1 the congratulation is over and the reopened store disables button 0.
		EngineHost.Run(6.1f);
		Push(GameState.Store);
		Assert.False(Scene.Shown<StorePanel>().watchVideoButtons[0].GetComponent<UIButton>().isEnabled);
		Scene.Shown<StorePanel>().OnCloseButtonClicked();
		EngineHost.Step();
		Assert.Null(Scene.Shown<StorePanel>());
		Assert.NotNull(Scene.Shown<FoodSelection>());
	}

	[Fact]
	public void UnlockEverythingChangesNothingUnpaidAndEverythingPaid()
	{
		Go(GameState.FoodSelection);
		Scene.Shown<FoodSelection>().pizza();
		EngineHost.Step();
		// Three unpaid attempts, from the watch popup, the store and try-later, each log one
		// not-paid line and unlock nothing.
		Watch.OnUnlockEverythingClicked();
		Push(GameState.Store);
		Scene.Shown<StorePanel>().OnUnlockEverythingClicked();
		Push(GameState.TryLaterVideoPopup);
		Scene.Shown<TryLaterVideoPopup>().OnUnlockEverythingClicked();
		EngineHost.Step();
		Assert.Equal(3, Count("Purchase of unlock_everything not paid"));
		Assert.True(Game.foodDictionary["3"].isLocked);
		Assert.False(InAppPurchases.Instance.EverythingUnlocked);
		Assert.DoesNotContain("Panel shown: StoreCongratzPopup", EngineHost.Log);

		BillingStore.SetPaidForTests("unlock_everything", true);
		Push(GameState.Store);
		Scene.Shown<StorePanel>().OnUnlockEverythingClicked();
		EngineHost.Step();
		// Every public GameManager field that is a string-to-BaseItem dictionary is checked, with
		// the field name as the failure message.
		foreach (var field in typeof(GameManager).GetFields())
			if (field.GetValue(GameManager.Instance) is Dictionary<string, BaseItem> items)
				foreach (BaseItem item in items.Values)
					Assert.False(item.isLocked, field.Name);
		Assert.Equal("0000", Shown(Scene.Shown<FoodSelection>().gamesInGrid, 0));
		// The store congratulation closes between 5.9 and 6.1.
		EngineHost.Run(5.9f);
		Assert.NotNull(Scene.Shown<StoreCongratzPopup>());
		EngineHost.Run(0.2f);
		Assert.Null(Scene.Shown<StoreCongratzPopup>());
		// Only log lines after this point count: once everything is unlocked, neither a banner nor
		// an interstitial shows.
		int logged = EngineHost.Log.Count;
		AdvertisementManager.Instance.ShowBannerAd();
		AdvertisementManager.Instance.ShowAd(eAdsLoop.MAINMENU);
		Assert.DoesNotContain(EngineHost.Log.GetRange(logged, EngineHost.Log.Count - logged), l => l.StartsWith("Banner shown") || l.StartsWith("Interstitial"));
		Push(GameState.Store);
		Assert.False(Scene.Shown<StorePanel>().buyButton.isEnabled);
		Assert.Same(store.buyButtonGreyed, Scene.Shown<StorePanel>().buyButton.GetComponent<UITexture>().mainTexture);
		// A new world still reads EverythingUnlocked.
		EngineHost.NewWorld();
		Scene.Managers();
		Assert.True(InAppPurchases.Instance.EverythingUnlocked);
	}

	[Fact]
	public void DailyBonusTicksExactlyTheUnlockedRewards()
	{
		// Unlocking glass 4 and candy 5 ticks tile 0 and tile 8 only.
		Game.glassDictionary["4"].isLocked = false;
		Game.candyDictionary["5"].isLocked = false;
		Go(GameState.DailyBonusPopup);
		DailyBonusPopup shown = Scene.Shown<DailyBonusPopup>();
		Assert.Equal("100000001", Shown(shown.tick));
		// As its comment says, a reward whose key its catalogue lacks throws.
		Game.creamDictionary.Remove("4");
		Assert.Throws<KeyNotFoundException>(() => shown.OnDailyBonusTickMark());
		shown.OnCloseButtonClicked();
		Assert.Contains("Panel closed: DailyBonusPopup", EngineHost.Log);
	}

	[Fact]
	public void SurpriseBoxShowsHidesAndOffersItsItemsInTurn()
	{
		Go(GameState.GameSelection);
		Assert.NotNull(Scene.Shown<SurprizeBox>());
		// The box stays for at least 20 and is gone by 21.1.
		EngineHost.Run(20f);
		Assert.NotNull(Scene.Shown<SurprizeBox>());
		EngineHost.Run(1.1f);
		Assert.Null(Scene.Shown<SurprizeBox>());

		Push(GameState.GameSelection);
		// Clicking offers Decoration 1; watching unlocks it, raises SBOX_ITEMS to 1 and hides the
		// box.
		Scene.Shown<SurprizeBox>().OnSurprizeBoxClicked();
		EngineHost.Step();
		Assert.Equal("Decoration 1", Watch.itemToUnloclText.text);
		Watch.OnWatchVideoButtonClicked();
		EngineHost.Step();
		Assert.False(Game.DecorationDictionary["1"].isLocked);
		Assert.Equal(1, PlayerPrefs.GetInt("SBOX_ITEMS"));
		Assert.Null(Scene.Shown<SurprizeBox>());
		EngineHost.Run(6.1f);

		// No video: the click is forgotten, so another item's reward leaves the box be.
		Push(GameState.GameSelection);
		SurprizeBox shown = Scene.Shown<SurprizeBox>();
		shown.OnSurprizeBoxClicked();
		EngineHost.Step();
		Assert.Equal("Decoration 4", Watch.itemToUnloclText.text);
		RewardBasedVideoAd.SetVideoLoadedForTests(false);
		Watch.OnWatchVideoButtonClicked();
		EngineHost.Step();
		Scene.Shown<TryLaterVideoPopup>().OnOKButtonClicked();
		RewardBasedVideoAd.SetVideoLoadedForTests(true);
		// The rewarded video completes for food "3" instead, so the count stays 1 and the box
		// stays active.
		InAppPurchases.Instance.itemToUnlock = Game.foodDictionary["3"];
		AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		EngineHost.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("SBOX_ITEMS"));
		Assert.True(shown.gameObject.activeSelf);

		// With decoration 4 already unlocked, a click still opens a second watch popup.
		Game.DecorationDictionary["4"].isLocked = false;
		shown.OnSurprizeBoxClicked();
		Assert.Equal(2, Count("Panel shown: WatchVideoPopup"));
	}

	void Go(GameState initial)
	{
		// Called once per fact, after any catalogue edits; the six game states get plain
		// BasePanels so navigation can push them.
		panels.AddRange(new BasePanel[] { games, food, store, bonus, Scene.Panel<TryLaterVideoPopup>(GameState.TryLaterVideoPopup, true) });
		foreach (GameState state in new[] { GameState.DressUp, GameState.petSpa, GameState.MakingPanel, GameState.SelectionScene, GameState.SelectionScene2, GameState.SelectionScreen3 })
			panels.Add(Scene.Panel<BasePanel>(state));
		Scene.Navigation(initial, panels.ToArray());
	}

	/// <summary>
	/// Null when no watch popup is shown, which is how facts check that it closed.
	/// </summary>
	static WatchVideoPopup Watch { get { return Scene.Shown<WatchVideoPopup>(); } }
	static GameManager Game { get { return GameManager.Instance; } }

	static void Push(GameState state)
	{
		// Two steps follow the push, where Show in the steak facts steps once.
		GameNavigationController.Instance.PushPanel(state);
		EngineHost.Step();
		EngineHost.Step();
	}

	/// <summary>
	/// One character per object from activeSelf; with child set, the child at that index is read,
	/// so covers on tiles 2 and 3 give "0011".
	/// </summary>
	static string Shown(GameObject[] objects, int child = -1)
	{
		string flags = "";
		foreach (GameObject go in objects)
			flags += (child < 0 ? go : go.transform.GetChild(child).gameObject).activeSelf ? "1" : "0";
		return flags;
	}

	static int Count(string line)
	{
		// Counts exact matches, so each repeated line counts.
		return EngineHost.Log.FindAll(l => l == line).Count;
	}
}
