/*
 * Drives each screen of the drink path through the navigation controller and checks both what the
 * player sees and what GameManager remembers. Every test builds a screen template from hand-made
 * children and registers it with Show. It then acts on the instance Show returns, because that is
 * the object the navigation displays. Time passes only through EngineHost.Run and Step, so each
 * assert sits between delays chosen to land before or after a tween or invoke ends. EngineHost.Log
 * records shown panels and opened URLs, and the Offered and Shown helpers read it.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using GameState = GameNavigationController.GameState;

/// <summary>The drink's path: fruit choice, cutting, juicer, glass decoration, side food, final table.</summary>
public class DrinksTests
{
	/// <summary>
	/// Nine colours, one per fruit index, with red rising in steps of one eighth (index 3 has red
	/// 0.375), so an assert can tell which fruit's colour a screen applied.
	/// </summary>
	static readonly Color[] Colors = Enumerable.Range(0, 9).Select(i => new Color(i / 8f, 0, 1, 1)).ToArray();

	/// <summary>
	/// xUnit builds a new instance for every test, so each test starts from a fresh world with the
	/// managers created again.
	/// </summary>
	public DrinksTests()
	{
		Scene.NewWorld();
		Scene.Managers();
	}

	/// <summary>A child with these components; its tweens rest until played.</summary>
	static GameObject Go(Component parent, string name, bool active = true, params Type[] types)
	{
		GameObject go = Scene.Child(parent, name, types);
		// Tweens are switched off so none plays on creation; the screen under test starts the ones
		// it needs.
		foreach (UITweener tween in go.GetComponents<UITweener>())
			tween.enabled = false;
		// The requested active state is applied last, after the tweens are already off.
		go.SetActive(active);
		return go;
	}

	static UITexture Tex(Component parent, string name, params Type[] types)
	{
		// Adds UITexture to the requested components and returns that texture rather than the
		// GameObject.
		return Go(parent, name, true, types.Append(typeof(UITexture)).ToArray()).GetComponent<UITexture>();
	}

	/// <summary>Gives each empty texture or object field of a script a child of the panel; objects start hidden.</summary>
	static void Fill(Component script, Component panel)
	{
		// Only public fields that are still null and typed UITexture or GameObject are filled, so
		// anything a test set by hand before calling Fill keeps its value.
		foreach (FieldInfo f in script.GetType().GetFields())
			if (f.GetValue(script) == null && (f.FieldType == typeof(UITexture) || f.FieldType == typeof(GameObject)))
			{
				UITexture tex = Tex(panel, f.Name, typeof(TweenScale), typeof(TweenAlpha));
				// Each field gets a UITexture child named after the field, carrying TweenScale and
				// TweenAlpha; it stays active when the field wants the texture and is hidden when
				// the field wants the GameObject.
				tex.gameObject.SetActive(f.FieldType == typeof(UITexture));
				f.SetValue(script, f.FieldType == typeof(UITexture) ? (object)tex : tex.gameObject);
			}
	}

	/// <summary>Items "0".."n-1" with art and a collider, then a lock child (after an icon child when asked).</summary>
	static GameObject[] Grid(Component parent, string kind, int n, bool icon = false)
	{
		return Enumerable.Range(0, n).Select(i =>
		{
			// The collider makes the item clickable, and its name is its index, which screens
			// store as the chosen item (clicking glass item 3 sets glassName to "3").
			UITexture item = Tex(parent, i.ToString(), typeof(BoxCollider));
			item.mainTexture = Resources.Load<Texture>(kind + "/" + i);
			// With an icon, the icon becomes child 0 and the lock child 1, which is why icon grids
			// are checked with Locked(item, 1).
			if (icon)
				Tex(item, i.ToString()).mainTexture = item.mainTexture;
			// The lock starts visible; a screen that treats the item as open hides it.
			Go(item, "lock");
			return item.gameObject;
		}).ToArray();
	}

	/// <summary>Shows the screen through the navigation controller, with the popups and the next screen registered.</summary>
	static T Show<T>(T panel, GameState next) where T : BasePanel
	{
		// The navigation starts on the screen's own state, with the next screen and both popups
		// registered, so a push to any of them has a panel to show.
		Scene.Navigation(panel.state, panel, Scene.Panel<BasePanel>(next), Scene.Panel<BasePanel>(GameState.WatchVideoPopup, true),
			Scene.Panel<BasePanel>(GameState.CongratzPopup, true));
		return Scene.Shown<T>();
	}

	/// <summary>The item that the watch-video popup, just opened, offers; closes the popup.</summary>
	static string Offered()
	{
		// Remove both checks for the line and consumes it, so a later Offered call needs a fresh
		// opening of the popup.
		Assert.True(EngineHost.Log.Remove("Panel shown: WatchVideoPopup"));
		GameNavigationController.Instance.PopMenu();
		return InAppPurchases.Instance.itemToUnlockText;
	}

	/// <summary>
	/// An item counts as locked while its lock child (child 0, or child 1 behind an icon) is
	/// active.
	/// </summary>
	static bool Locked(GameObject item, int child = 0) { return item.transform.GetChild(child).gameObject.activeSelf; }

	static bool Shown(GameState state) { return EngineHost.Log.Contains("Panel shown: " + state); }

	/// <summary>
	/// Builds a tagged collider to hand to OnTriggerEnter; the tests vary only the tag, such as
	/// "bowl" against "plate".
	/// </summary>
	static Collider Touch(string tag)
	{
		GameObject go = new GameObject(tag, typeof(BoxCollider));
		go.tag = tag;
		return go.GetComponent<Collider>();
	}

	/// <summary>
	/// Fruits 0 to 3 start open and 4 onward are locked; a locked pick opens the watch-video popup,
	/// and an incentivized ad unlocks that fruit.
	/// </summary>
	[Fact]
	public void FruitChoiceStoresTheFruitAndOpensCuttingOrTheVideo()
	{
		SelectionScreenPanel panel = Scene.Panel<SelectionScreenPanel>(GameState.SelectionScene);
		panel.fruitsInGrids = Grid(panel, "Fruits", 9, true);
		panel.arrowPanel = Go(panel, "arrow");
		SelectionScreenPanel s = Show(panel, GameState.CuttingScreen);
		Assert.True(!Locked(s.fruitsInGrids[3], 1) && Locked(s.fruitsInGrids[4], 1));

		s.OnCharacterSelection(s.fruitsInGrids[5]);
		Assert.Equal("Peach", Offered());
		Assert.Same(panel.fruitsInGrids[5].GetComponent<UITexture>().mainTexture, InAppPurchases.Instance.itemToUnlockTexture);
		// Finishing an incentivized ad is what clears the lock on the fruit just offered.
		AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		Assert.False(Locked(s.fruitsInGrids[5], 1));

		s.OnCharacterSelection(s.fruitsInGrids[2]);
		// An open fruit is stored at once and hides the arrow, but the cutting screen appears only
		// between 1.4 and 1.6 seconds after the pick.
		Assert.True(GameManager.Instance.fruitNumber == 2 && !s.arrowPanel.activeSelf);
		EngineHost.Run(1.4f);
		Assert.False(Shown(GameState.CuttingScreen));
		EngineHost.Run(0.2f);
		Assert.True(Shown(GameState.CuttingScreen));
	}

	[Fact]
	public void KnifeCutsThreeStrokesOnItsPlacementAndNextOpensTheJuicer()
	{
		GameManager.Instance.fruitNumber = 7;
		CuttingPanel panel = Scene.Panel<CuttingPanel>(GameState.CuttingScreen);
		// The knife carries four TweenPositions and a TweenAlpha for its moves; the two Fill calls
		// below then supply every remaining field of the panel and the blade.
		GameObject knife = panel.knifePosition = Go(panel, "knife", true, typeof(BoxCollider), typeof(UIDragObject), typeof(ToolController),
			typeof(TweenPosition), typeof(TweenPosition), typeof(TweenPosition), typeof(TweenPosition), typeof(TweenAlpha));
		ApplyKnife1 blade = Go(knife.transform, "blade", true, typeof(BoxCollider), typeof(ApplyKnife1)).GetComponent<ApplyKnife1>();
		blade.fullFruit = Go(panel, "fruit", true, typeof(TweenAlpha));
		Fill(panel, panel);
		// Fill runs on the panel first, so any blade field not set by hand gets its own child on
		// the panel.
		Fill(blade, panel);
		blade.placementpostion.transform.localPosition = new Vector3(5, 6, 0);
		CuttingPanel s = Show(panel, GameState.JuicePanel);
		ApplyKnife1 cut = s.GetComponentInChildren<ApplyKnife1>();
		knife = s.knifePosition;
		// Showing the screen puts the fruit and the knife at fixed starting positions.
		Assert.Equal(new Vector3(-304, 54, 0), s.fruitOnBoard.transform.localPosition);
		Assert.Equal(new Vector3(-35, -203, 0), knife.transform.localPosition);

		// Before placement, releasing the knife shows the cut hint and pressing hides it.
		knife.SendMessage("OnPress", false);
		Assert.True(cut.guesture.activeSelf);
		knife.SendMessage("OnPress", true);
		Assert.False(cut.guesture.activeSelf);

		// Once placed, a release no longer brings the hint back.
		cut.SendMessage("OnTriggerEnter", Touch("knifePlacement"));
		knife.SendMessage("OnPress", false);
		Assert.False(cut.guesture.activeSelf || knife.GetComponent<ToolController>().enabled);
		// Timeline: after 0.9 s the knife rests at the placement value set above, by 3.5 s the
		// slices show with the knife still present, and by 5.2 s the knife and the whole fruit are
		// gone and the slice hint is up.
		EngineHost.Run(0.9f);
		Assert.Equal(new Vector3(5, 6, 0), knife.transform.position);
		EngineHost.Run(2.6f);
		Assert.True(cut.fruitSlices.activeSelf && knife.activeSelf);
		EngineHost.Run(1.7f);
		Assert.False(knife.activeSelf || cut.fullFruit.activeSelf);
		Assert.True(cut.sliceGuesture.activeSelf);

		// The test reveals Next itself through ActiveNextButton before pressing it.
		s.ActiveNextButton();
		Assert.True(s.nextButton.activeSelf);
		s.NextButton();
		Assert.True(Shown(GameState.JuicePanel));
	}

	[Fact]
	public void CoverLocksOnThePlateAndTheJuicerFillsTheBarThenShowsNext()
	{
		GameManager.Instance.fruitNumber = 3;
		JuicePanel panel = Scene.Panel<JuicePanel>(GameState.JuicePanel);
		// Nine fruit objects start hidden, one per index, so the next assert can see which one the
		// screen turned on.
		panel.fruit = Enumerable.Range(0, 9).Select(i => Go(panel, "fruit" + i, false, typeof(TweenAlpha))).ToArray();
		panel.fruitColors = Colors;
		panel.milk = Tex(panel, "milk", typeof(TweenColor)).GetComponent<TweenColor>();
		panel.milkAnimation = Tex(panel, "milkAnimation", typeof(TweenColor)).GetComponent<TweenColor>();
		panel.milkAnimation.gameObject.SetActive(false);
		Fill(panel, panel);
		// The bar starts empty so the juicer run can be seen filling it to 1.
		panel.progressBar.fillAmount = 0;
		CoverTheJuicer cover = Go(panel, "cover", true, typeof(BoxCollider), typeof(UIDragObject), typeof(ToolController), typeof(TweenRotation), typeof(CoverTheJuicer)).GetComponent<CoverTheJuicer>();
		// The lid is given the panel's juicer button and gesture, which Fill created, so locking
		// the lid turns on the same button the panel later checks.
		cover.juicerButton = panel.juicerbutton;
		cover.juicerButtonGesture = panel.juicerbuttonGesture;
		Fill(cover, panel);
		cover.placementpostion.transform.localPosition = new Vector3(7, 8, 0);
		JuicePanel s = Show(panel, GameState.DecorationPanel);
		CoverTheJuicer lid = s.GetComponentInChildren<CoverTheJuicer>();
		Assert.True(s.fruit[3].activeSelf && !s.fruit[2].activeSelf);

		// A "bowl" contact leaves the collider on; only "plate" locks the lid by switching its
		// collider off.
		lid.SendMessage("OnTriggerEnter", Touch("bowl"));
		Assert.True(lid.GetComponent<BoxCollider>().enabled);
		lid.SendMessage("OnTriggerEnter", Touch("plate"));
		Assert.False(lid.GetComponent<BoxCollider>().enabled);
		EngineHost.Run(0.9f);
		Assert.Equal(new Vector3(7, 8, 0), lid.transform.position);
		Assert.True(s.juicerbutton.activeSelf);

		// After 4.5 s the bar is full and the progress panel and Next are both hidden while the
		// milk already has Colors[3]; 0.6 s later Next appears and the milk animation is gone.
		s.juicerButton();
		EngineHost.Run(4.5f);
		Assert.Equal(1f, s.progressBar.fillAmount);
		Assert.False(s.ProgressPanel.activeSelf || s.nextButton.activeSelf);
		Assert.Equal(Colors[3], s.milk.GetComponent<UITexture>().color);
		EngineHost.Run(0.6f);
		Assert.True(s.nextButton.activeSelf && !s.milkAnimation.gameObject.activeSelf);
		s.NextButton();
		Assert.True(Shown(GameState.DecorationPanel));
	}

	[Fact]
	public void GlassDecorationSetsChoicesMovesPiecesAndPoursThePowder()
	{
		GameManager game = GameManager.Instance;
		game.fruitNumber = 5;
		DecorationScreen panel = Scene.Panel<DecorationScreen>(GameState.DecorationPanel);
		panel.fruitColors = Colors;
		panel.powderTexture = Tex(panel, "powder", typeof(TweenPosition), typeof(TweenRotation), typeof(TweenAlpha));
		panel.powderTexture.gameObject.SetActive(false);
		// The pour finds this particle child through GetComponentInChildren and starts and stops
		// its emission.
		Go(panel.powderTexture, "particles", true, typeof(ParticleRenderer), typeof(ParticleEmitter));
		panel.cocoPowderMaterial = new Material[2];
		Fill(panel, panel);
		// Five sub views, one per table item, all hidden at first.
		panel.subScrollViews = Enumerable.Range(0, 5).Select(i => Go(panel, "view" + i, false)).ToArray();
		// Grids whose catalogues lock alike share their items.
		panel.glassInGrid = panel.umbrellaInGrid = panel.strawInGrid = Grid(panel, "Glass", 8);
		// Because the grids share objects, powderInGrid[0] is also glassfruitInGrid[0], so
		// disabling the powder colliders blocks glass fruit picks too.
		panel.glassfruitInGrid = panel.powderInGrid = Grid(panel, "Powder", 5);
		panel.decorationsInGrid = Grid(panel, "Table", 5, true);
		// The table items start hidden so the screen's own setup is seen turning some on and
		// leaving others, such as item 4, off.
		foreach (GameObject item in panel.decorationsInGrid)
			item.SetActive(false);
		DecorationScreen s = Show(panel, GameState.AddOnsPanel);
		Assert.Equal(Colors[5], s.juiceTexture.color);
		// Glass items 0 to 3 are open and 4 locked, while glass fruit item 2 is already locked.
		Assert.True(!Locked(s.glassInGrid[3]) && Locked(s.glassInGrid[4]) && Locked(s.glassfruitInGrid[2]));
		Assert.True(s.decorationsInGrid[2].activeSelf && !Locked(s.decorationsInGrid[2], 1) && !s.decorationsInGrid[4].activeSelf);

		// Table item 3 shows the grid background and sub view 3 and hides the others; table item 4
		// is locked and offers its catalogue item instead.
		s.OnClickTableItem(s.decorationsInGrid[3]);
		Assert.True(s.gridBg.activeSelf && s.subScrollViews[3].activeSelf && !s.subScrollViews[0].activeSelf);
		s.OnClickTableItem(s.decorationsInGrid[4]);
		Assert.Equal("Coco Powder", Offered());

		// Each pick stores the clicked object's name; the glass pick also puts that art on the
		// juice texture, and the umbrella moves to the position asserted below.
		s.glassItemClicked(s.glassInGrid[3]);
		s.UmbrellaItemClicked(s.umbrellaInGrid[2]);
		s.GlassFruitItemClicked(s.glassfruitInGrid[1]);
		s.StrawsItemClicked(s.strawInGrid[0]);
		Assert.Equal(new[] { "3", "2", "1", "0" }, new[] { game.glassName, game.umbrellaName, game.glassFruitName, game.strawName });
		Assert.Equal(new[] { "3", "2" }, new[] { s.juiceTexture.mainTexture.name, s.umbrellaTexture.mainTexture.name });
		Assert.Equal(new Vector3(-94.2f, 187.7f, 0), s.umbrellaTexture.transform.localPosition);

		// Clicking an object outside the grids, here one named "bin", resets the glass name to "1"
		// and clears the umbrella, moving it to another fixed spot.
		s.glassItemClicked(Go(s, "bin"));
		s.UmbrellaItemClicked(Go(s, "bin"));
		Assert.Equal("1", game.glassName);
		Assert.Equal(new Vector3(-54.5f, 196.4f, 0), s.umbrellaTexture.transform.localPosition);
		Assert.Null(game.umbrellaName ?? (object)s.umbrellaTexture.mainTexture);

		// Timeline of the pour: picks are blocked at once, particles emit by 0.75 s, stop by 2.75
		// s with picks still blocked, and by 3.55 s the powder is hidden and picks work again.
		s.PowderItemClicked(s.powderInGrid[1]);
		ParticleEmitter emitter = s.powderTexture.GetComponentInChildren<ParticleEmitter>();
		Assert.False(s.powderInGrid[0].GetComponent<BoxCollider>().enabled);
		EngineHost.Run(0.75f);
		Assert.True(emitter.emit);
		EngineHost.Run(2f);
		Assert.False(emitter.emit || s.powderInGrid[0].GetComponent<BoxCollider>().enabled);
		EngineHost.Run(0.8f);
		Assert.True(!s.powderTexture.gameObject.activeSelf && s.powderInGrid[0].GetComponent<BoxCollider>().enabled);
		s.NextButtonClick();
		Assert.True(Shown(GameState.AddOnsPanel));
	}

	/// <summary>
	/// Food items 0 and 1 are open and 2 is locked; the burger's position depends on the burger
	/// picked, and a bin clears a choice.
	/// </summary>
	[Fact]
	public void SideFoodChoicesAndBinsThenNextOpensTheFinalTable()
	{
		GameManager game = GameManager.Instance;
		game.fruitNumber = 1;
		AddOnsScreen panel = Scene.Panel<AddOnsScreen>(GameState.AddOnsPanel);
		panel.fruitColors = Colors;
		Fill(panel, panel);
		panel.subScrollViews = new[] { Go(panel, "v0", false), Go(panel, "v1", false), Go(panel, "v2", false) };
		panel.burgerInGrid = panel.cupCakeInGrid = panel.friesInGrid = Grid(panel, "Food", 4);
		AddOnsScreen s = Show(panel, GameState.FinalPanel);
		Assert.True(!Locked(s.burgerInGrid[1]) && Locked(s.burgerInGrid[2]));

		// A fresh object named "2" opens sub view 2, so the view is picked from the clicked
		// object's name.
		s.OnClickTableItem(Go(s, "2"));
		Assert.True(s.subScrollViews[2].activeSelf && s.gridBg.activeSelf);
		// Burger item 1 and burger item 0 put the burger texture at different heights.
		s.burgerItemClicked(s.burgerInGrid[1]);
		Assert.Equal(new Vector3(-30, 95, 0), s.burgerTexture.transform.localPosition);
		s.burgerItemClicked(s.burgerInGrid[0]);
		Assert.Equal(new Vector3(-30, 56, 0), s.burgerTexture.transform.localPosition);
		s.CupCakeItemClicked(s.cupCakeInGrid[1]);
		s.FriesItemClicked(s.friesInGrid[1]);
		Assert.Equal(new[] { "0", "1", "1" }, new[] { game.burgerName, game.cupCakeName, game.friesName });

		// Burger 2 is locked, so picking it offers "Prawns" instead of storing it.
		s.burgerItemClicked(s.burgerInGrid[2]);
		Assert.Equal("Prawns", Offered());
		// The bin clears both the fries name and the fries texture.
		s.FriesItemClicked(Go(s, "bin"));
		Assert.Null(game.friesName ?? (object)s.FriesTexture.mainTexture);
		s.NextButtonClick();
		Assert.True(Shown(GameState.FinalPanel));
	}

	/// <summary>
	/// The final table rebuilds every stored choice; the juice reuses the glass name with the
	/// fruit's colour, and choices left unset leave their textures empty.
	/// </summary>
	[Fact]
	public void FinalTableShowsEveryChoiceAndTheGlassDrainsOnce()
	{
		GameManager game = GameManager.Instance;
		game.fruitNumber = 4;
		game.glassName = "6";
		game.umbrellaName = "2";
		game.strawName = "3";
		game.burgerName = "1";
		game.friesName = "0";
		FinalPanel panel = Scene.Panel<FinalPanel>(GameState.FinalPanel);
		panel.fruitColors = Colors;
		Fill(panel, panel);
		// The collider and the Drinking script make the glass pressable; Drinking drains the
		// panel's juice texture.
		panel.glassTexture.gameObject.AddComponent<BoxCollider>();
		panel.glassTexture.gameObject.AddComponent<Drinking>().juice = panel.juiceTexture;
		panel.buttons.SetActive(true);
		// The main menu sits at the bottom with game selection above it, so play-again and home
		// have screens to pop back to.
		Scene.Navigation(GameState.MainMenu, Scene.Panel<BasePanel>(GameState.MainMenu), Scene.Panel<BasePanel>(GameState.GameSelection), panel);
		GameNavigationController.Instance.PushPanel(GameState.GameSelection);
		GameNavigationController.Instance.PushPanel(GameState.FinalPanel);
		// One step lets the pushed panel start and build the table from GameManager.
		EngineHost.Step();
		FinalPanel s = Scene.Shown<FinalPanel>();
		Assert.Equal(new[] { "6", "6", "2", "3", "1", "0" }, new[] { s.glassTexture, s.juiceTexture, s.umbrellaTexture,
			s.strawTexture, s.burgerTexture, s.FriesTexture }.Select(t => t.mainTexture.name));
		// The glass fruit and cupcake names were never set, so both textures stay empty.
		Assert.Null(s.glassFruitTexture.mainTexture ?? s.cupCakeTexture.mainTexture);
		Assert.Equal(Colors[4], s.juiceTexture.color);
		Assert.Equal(new Vector3(-28.2f, 205.9f, 0), s.umbrellaTexture.transform.localPosition);

		// Draining pauses on release and ends for good when the glass is empty.
		GameObject glass = s.glassTexture.gameObject;
		glass.SendMessage("OnPress", true);
		EngineHost.Run(0.3f);
		glass.SendMessage("OnPress", false);
		float left = s.juiceTexture.fillAmount;
		Assert.InRange(left, 0.1f, 0.9f);
		EngineHost.Run(0.3f);
		Assert.Equal(left, s.juiceTexture.fillAmount);
		// A second press drains at the same pace as the first, not twice as fast.
		glass.SendMessage("OnPress", true);
		EngineHost.Run(0.2f);
		Assert.Equal(left - 0.2f, s.juiceTexture.fillAmount, 2);
		// The drain runs at one unit of fill per second, so 0.2 s removes 0.2; 1.3 s more empties
		// what is left, which is below 0.7.
		EngineHost.Run(1.3f);
		Assert.True(s.juiceTexture.fillAmount < 0.001f && !glass.GetComponent<BoxCollider>().enabled);
		// Once empty, the collider is off and a further press schedules no StartDrinking.
		glass.SendMessage("OnPress", true);
		Assert.False(glass.GetComponent<Drinking>().IsInvoking("StartDrinking"));

		// Sharing hides the buttons and shows the logos for a span ending between 0.6 and 0.8 s,
		// then swaps them back.
		s.SharingButton();
		EngineHost.Run(0.6f);
		Assert.True(!s.buttons.activeSelf && s.logos.activeSelf);
		EngineHost.Run(0.2f);
		Assert.True(s.buttons.activeSelf && !s.logos.activeSelf);
		game.moreAppsURL = "store://more";
		s.MoreGames();
		Assert.Equal("OpenURL: store://more", EngineHost.Log.Last());
		// Play again pops to game selection, the panel under the final table; after a new push,
		// home returns to the main menu.
		s.OnPlayAgainButton();
		Assert.Equal("Panel shown: GameSelection", EngineHost.Log.Last());
		GameNavigationController.Instance.PushPanel(GameState.FinalPanel);
		EngineHost.Step();
		Scene.Shown<FinalPanel>().OnHomeButtonClick();
		Assert.Equal("Panel shown: MainMenu", EngineHost.Log.Last());
	}
}
