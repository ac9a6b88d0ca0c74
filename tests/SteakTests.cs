/*
 * Drives the steak screens through xUnit facts: the constructor builds a new world and managers,
 * then Screens assembles every panel from named children and registers them with navigation. The
 * builders add tweens and drag items disabled, and Wire fills each panel's public fields from
 * children of the same name by reflection, so each fact starts from the state a player first sees.
 * Each fact pushes a panel with Show, sends messages or calls button methods, runs the host for
 * set times and asserts which objects are active or offered. The static grilling and final fields
 * keep the built panels so facts can compare what is shown with their configured art.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using GameState = GameNavigationController.GameState;

// The steak path: cutting and marinade, grilling, decoration, final table and eating.
public class SteakTests
{
	/// <summary>
	/// Type shorthands passed to Scene.Child; a list may name one type more than once, as the
	/// knives do with four TP entries.
	/// </summary>
	static readonly Type Box = typeof(BoxCollider), Drag = typeof(UIDragObject), TP = typeof(TweenPosition), TA = typeof(TweenAlpha),
		TS = typeof(TweenScale), TR = typeof(TweenRotation), Tex = typeof(UITexture);
	/// <summary>
	/// Set while Screens builds, so facts can reach the grilling steak art and the final frames
	/// directly.
	/// </summary>
	internal static GrillingScreen2 grilling;
	internal static FinalPanel2 final;

	/// <summary>
	/// xUnit makes a new instance for each fact, so every fact gets a new world, managers and
	/// screens, and the static fields are overwritten each time.
	/// </summary>
	public SteakTests()
	{
		Scene.NewWorld();
		Scene.Managers();
		Screens();
	}

	// The navigation with the menu, the four steak screens and the popups they open.
	internal static void Screens()
	{
		// Wire with the popup as both target and root fills its texture and label fields from the
		// two children created just above.
		WatchVideoPopup popup = Scene.Panel<WatchVideoPopup>(GameState.WatchVideoPopup, true);
		G(popup, "itemToUnlockTexture", Tex); G(popup, "itemToUnloclText", typeof(UILabel));
		Wire(popup, popup);
		// MainMenu is the starting state; the last fact's HomeButton expects to land back on it.
		Scene.Navigation(GameState.MainMenu, Scene.Panel<BasePanel>(GameState.MainMenu), Cutting(), Grilling(), Decoration(), Final(), popup,
			Scene.Panel<BasePanel>(GameState.CongratzPopup, true));
	}

	// A child as the scene holds it: tweens wait to be played, drag items to be offered.
	static GameObject G(Component p, string name, params Type[] types)
	{
		GameObject go = Scene.Child(p, name, types);
		// Disabling here lets the facts read enabled as a signal: a tween that runs or a drag item
		// that is offered was switched on by the game code.
		foreach (Behaviour b in go.GetComponents<Behaviour>().Where(b => b is UITweener || b is UIDragObject || b is NeddleRotation)) b.enabled = false;
		// Every list here that names Drag also names Box, which this line needs.
		if (go.GetComponent<UIDragObject>() != null) go.GetComponent<BoxCollider>().enabled = false;
		return go;
	}
	static GameObject Off(GameObject go) { go.SetActive(false); return go; }
	/// <summary>
	/// Children named "0" to n-1 in order, so an index reported by Shown is also the child's name.
	/// </summary>
	static GameObject[] Row(Component p, int n, params Type[] types) { return Enumerable.Range(0, n).Select(i => G(p, i.ToString(), types)).ToArray(); }
	/// <summary>
	/// Every tool is draggable and has a ToolController2, with any extra tweens appended after
	/// those three types.
	/// </summary>
	static GameObject Tool(Component p, string name, params Type[] tweens) { return G(p, name, new[] { Box, Drag, typeof(ToolController2) }.Concat(tweens).ToArray()); }
	/// <summary>
	/// The script lives on a child called part with its own collider, so facts send trigger
	/// messages to that child (the knife's blade), not to the tool.
	/// </summary>
	static T Part<T>(GameObject tool) { return G(tool.transform, "part", Box, typeof(T)).GetComponent<T>(); }
	/// <summary>
	/// Throws when no direct child has that name, so a builder must create a child before it points
	/// a field at it.
	/// </summary>
	static GameObject F(Component p, string name) { return p.transform.Find(name).gameObject; }
	// The inspector's part: each field points at the child of its name (or that child's component of the field's type).
	static void Wire(Component c, Component root)
	{
		// Only public fields with a same-named child of root are set; the rest keep what the
		// builder assigned, which lets Grilling wire the coil from two roots in turn. A component
		// field whose child lacks that component gets null.
		foreach (var f in c.GetType().GetFields().Where(f => root.transform.Find(f.Name) != null))
			f.SetValue(c, f.FieldType == typeof(GameObject) ? F(root, f.Name) : F(root, f.Name).GetComponent(f.FieldType));
	}
	/// <summary>
	/// The collider given to OnTriggerEnter has only a name and a tag, so the facts vary just the
	/// tag: bowl, board or Stove.
	/// </summary>
	internal static Collider Hit(string tag) { return new GameObject(tag, Box) { tag = tag }.GetComponent<Collider>(); }
	/// <summary>
	/// Splits names on whitespace and loads each from Resources in the given order, so "0 1 2"
	/// under Steaks/ puts Steaks/2 at index 2.
	/// </summary>
	static Texture[] Art(string path, string names) { return names.Split().Select(n => Resources.Load<Texture>(path + n)).ToArray(); }
	/// <summary>
	/// Opaque red, size by size, so every pixel starts with alpha 1; Solid(8) is the brush and
	/// Solid(64) the steak image.
	/// </summary>
	static Texture2D Solid(int size) { Texture2D t = new Texture2D(size, size); t.SetPixels(Enumerable.Repeat(Color.red, size * size).ToArray()); return t; }
	/// <summary>
	/// Steps the host once after the push before asking Scene which T is shown.
	/// </summary>
	internal static T Show<T>(GameState state) where T : UnityEngine.Object { GameNavigationController.Instance.PushPanel(state); EngineHost.Step(); return Scene.Shown<T>(); }

	static CuttingPanel2 Cutting()
	{
		CuttingPanel2 c = Scene.Panel<CuttingPanel2>(GameState.SelectionScene2);
		// The three lists run in parallel: index i gives vegetable, knife and slices, and each
		// name plus "Gesture" names its hint.
		string[] full = "fullOnion fullTomato fullMashrooms fullOlives".Split(), knives = "knife knifeTomato knifeMashrooms knifeOlives".Split(),
			slices = "onionSlice tomatoSlice mashroomsSlice olivesSlice".Split();
		// All hints, the next buttons and the salt hint g start inactive; knife fields point at
		// them by name.
		foreach (string n in full.Concat(knives).Concat(slices).Select(n => n + "Gesture").Concat(new[] { "nextButtons", "g" })) Off(G(c, n));
		// The knives' placement target; the first fact expects the knife to end exactly at (100,
		// 50, 0).
		G(c, "board").transform.position = new Vector3(100, 50, 0);
		for (int i = 0; i < 4; i++)
		{
			// Each knife gets its hint, the board, a new home child and the next knife's number as
			// a string, so knife 0 gets "1".
			ApplyKnife k = Part<ApplyKnife>(Tool(c, knives[i], TP, TP, TP, TP, TA));
			(k.guesture, k.placementpostion, k.firstPlacementpostion, k.NextKnifeNumber) = (F(c, knives[i] + "Gesture"), F(c, "board"), G(c, "home"), (i + 1).ToString());
			(k.fullVegetables, k.slices) = (G(c, full[i], Box, Drag, TA), Off(G(c, slices[i], Box, Drag, TA)));
			// Only the onion knife starts active; knifeTomato comes on after the onion is cut.
			k.transform.parent.gameObject.SetActive(i == 0);
		}
		G(c, "bowl", TP); G(c, "plate", TA);
		// The oil bottle hands on to "soayaSauce" and the soy bottle to "Salt", the order the
		// bottle fact walks through.
		Oil(c, "oilBottle", "soayaSauce"); Oil(c, "SoyaSouceBottle", "Salt");
		AddingSalt salt = Part<AddingSalt>(Off(Tool(c, "SaltBottle", TP, TP, TR, TA)));
		(salt.gesture, salt.particle, salt.placementPositionObject) = (F(c, "g"), Off(G(c, "salt")), G(c, "saltAt"));
		// Wiring last lets the panel's fields find every child built above, tools and hints
		// included.
		Wire(c, c);
		return c;
	}

	static void Oil(Component p, string name, string next)
	{
		// The bottle starts inactive, and AddingOil2 is wired against the bottle, not the panel,
		// so each bottle's oilInBowl, cap and particle fields are its own.
		Transform b = Off(Tool(p, name, TP, TR, TA)).transform;
		AddingOil2 oil = Part<AddingOil2>(b.gameObject);
		(oil.gesture, oil.nextItem) = (F(p, "g"), next);
		G(b, "oilPlacement"); G(b, "oilInBowl", TS); G(b, "cap", TA); G(b, "droppingoil", TS);
		Off(G(b, "particle", Tex, TA)).GetComponent<UITexture>().fillAmount = 0;
		Wire(oil, b);
	}

	static GrillingScreen2 Grilling()
	{
		// Also kept in the static field so the grilling fact can compare the shown texture with
		// differentSteakes[2].
		GrillingScreen2 g = grilling = Scene.Panel<GrillingScreen2>(GameState.GrillingScreen2);
		AddCoil coil = Part<AddCoil>(Tool(g, "coil"));
		Transform box = G(g, "coilscontainer", TA).transform;
		// Six coils in the container and six targets at x = 0, 10, ..., 50; coil3 should land on
		// its target at (30, 5, 0).
		for (int i = 0; i < 6; i++) { G(box, "coil" + i); G(g, "coil" + i + "placementpostion").transform.position = new Vector3(10 * i, 5, 0); }
		foreach (string n in "fire firedPAn matchBoxGuesture nextButton coilsGesture".Split()) Off(G(g, n));
		G(g, "matchStcik", TP, TA); Off(G(g, "matchBox", TA)); Off(G(g, "spectula", TP, TP)); Off(G(g, "steak", TP, TP, typeof(NeddleRotation)));
		G(g, "uncookedStake", TA); G(g, "cookedStake", TA); G(g, "steakUITexture", Tex); G(g, "particle", typeof(ParticleEmitter));
		// Order matters: the panel is wired first so coilsGesture exists, the coil then takes
		// coil-named fields from the container and its placement targets from the panel, and the
		// next line overwrites coil0 with the part itself and guesture with the panel's hint.
		Wire(g, g); Wire(coil, box); Wire(coil, g);
		(coil.coil0, coil.guesture, coil.nextItem) = (coil.gameObject, g.coilsGesture, "MatchBox");
		// The bar starts hidden; progressBar holds the fill object, so facts read the value
		// through GetComponent<UIProgressBar>.
		g.progressBar = G(Off(G(g, "bar")).transform, "fill", typeof(UIProgressBar));
		// Art order is the steak index: selectedIndex 2 should show differentSteakes[2].
		g.differentSteakes = Art("Steaks/", "0 1 2");
		return g;
	}

	static DecorationScreen2 Decoration()
	{
		// Four add-ons and five juices as rows named by index.
		DecorationScreen2 d = Scene.Panel<DecorationScreen2>(GameState.DecorationScreen2);
		(d.addOnInGrid, d.juiceInGrid) = (Row(d, 4, Tex), Row(d, 5, Tex));
		foreach (GameObject item in d.addOnInGrid.Concat(d.juiceInGrid))
			G(item.transform, "lock").transform.parent.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Items/" + item.name);
		(d.addOnsOnScreen, d.juicesOnScreen, d.nextButton) = (Row(d, 4).Select(Off).ToArray(), Row(d, 5).Select(Off).ToArray(), Off(G(d, "next")));
		return d;
	}

	static FinalPanel2 Final()
	{
		FinalPanel2 f = final = Scene.Panel<FinalPanel2>(GameState.FinalScreen2);
		// The paint object needs a renderer with a material and the EatingPaint script; presses
		// are aimed at its position.
		G(f, "mpaint", typeof(MeshRenderer), typeof(unitycoder_EatingPaint.EatingPaint)).GetComponent<Renderer>().sharedMaterial = new Material();
		G(f, "steakUItexture", Tex);
		foreach (string n in "unlockNextButton lockNextButton lockNextButton1".Split()) G(f, n);
		Wire(f, f);
		// The scene's steak quad: 128 UI pixels wide, right of and below the screen's centre.
		(f.mpaint.transform.localPosition, f.mpaint.transform.localScale) = (new Vector3(200, -100, 0), new Vector3(128, 128, 1));
		// An 8 by 8 brush, so one bite clears 8 × 8 = 64 pixels, the count the bite fact expects.
		f.mpaint.GetComponent<unitycoder_EatingPaint.EatingPaint>().customBrush = Solid(8);
		(f.steakImage, f.frame) = (Solid(64), Art("Frames/", "Beaf Fish"));
		(f.addOnsOnScreen, f.juicesOnScreen) = (Row(f, 4).Select(Off).ToArray(), Row(f, 5).Select(Off).ToArray());
		return f;
	}

	/// <summary>
	/// Uses activeInHierarchy, so a child counts as off whenever any parent is off.
	/// </summary>
	static bool On(GameObject go) { return go.activeInHierarchy; }
	/// <summary>
	/// True only when both the collider and the drag are enabled, the pair G switches off.
	/// </summary>
	static bool Offered(GameObject go) { return go.GetComponent<BoxCollider>().enabled && go.GetComponent<UIDragObject>().enabled; }
	/// <summary>
	/// Indices of the active items joined by commas: items 1 and 2 active give "1,2", none gives
	/// "".
	/// </summary>
	static string Shown(GameObject[] items) { return string.Join(",", Enumerable.Range(0, items.Length).Where(i => On(items[i]))); }
	/// <summary>
	/// Child 0 is the lock child created in Decoration.
	/// </summary>
	static bool Locked(GameObject item) { return On(item.transform.GetChild(0).gameObject); }
	/// <summary>
	/// What InAppPurchases holds as the current offer: its text, texture and item.
	/// </summary>
	static (string, Texture, BaseItem) Offer() { InAppPurchases i = InAppPurchases.Instance; return (i.itemToUnlockText, i.itemToUnlockTexture, i.itemToUnlock); }

	[Fact]
	public void KnifeOnTheBoardCutsAndOffersTheNextKnifeAndTheSlices()
	{
		CuttingPanel2 c = Show<CuttingPanel2>(GameState.SelectionScene2);
		// At the start the onion's hint is on and the onion offered, while the knife is not.
		Assert.True(On(c.fullOnionGesture) && Offered(c.fullOnion) && !Offered(c.knife));
		c.KnifeActivation("0");
		c.EnableNextItem("knife");
		Assert.True(On(c.knifeGesture) && Offered(c.knife) && !On(c.knifeTomato));
		// The pressed value is kept before release, because release turns the hint back on; both
		// are checked in one assert.
		c.knife.SendMessage("OnPress", true);
		bool pressHidesHint = !On(c.knifeGesture);
		c.knife.SendMessage("OnPress", false);
		Assert.True(pressHidesHint && On(c.knifeGesture));
		GameObject blade = c.knife.transform.GetChild(0).gameObject;
		// A bowl tag leaves the knife offered; only the board tag takes it, disabling dragging and
		// the controller.
		blade.SendMessage("OnTriggerEnter", Hit("bowl"));
		Assert.True(Offered(c.knife));
		blade.SendMessage("OnTriggerEnter", Hit("board"));
		Assert.False(Offered(c.knife) || c.knife.GetComponent<ToolController2>().enabled);
		EngineHost.Run(0.75f);
		// A release after the knife has moved leaves it at the board and the hint off.
		c.knife.SendMessage("OnPress", false);
		Assert.True(c.knife.transform.position == new Vector3(100, 50, 0) && !On(c.knifeGesture));
		// By 0.75 + 2.9 = 3.65 after the board hit the onion is cut: the tomato knife is on and
		// the slices are offered with their hint.
		EngineHost.Run(2.9f);
		Assert.True(On(c.knifeTomato) && !On(c.knife) && !On(c.fullOnion) && On(c.onionSlice) && Offered(c.onionSlice) && On(c.onionSliceGesture));
	}

	[Fact]
	public void BottlesPourInTurnIntoTheBowlAndNextOpensTheGrill()
	{
		CuttingPanel2 c = Show<CuttingPanel2>(GameState.SelectionScene2);
		// The bowl's position tween starts at once, and the oil bottle appears only after it, here
		// by 0.85.
		c.EnableNextItem("CenteredBowl");
		Assert.True(c.bowl.GetComponent<TweenPosition>().enabled && !On(c.oilBottle));
		EngineHost.Run(0.85f);
		Assert.True(On(c.oilBottle) && Offered(c.oilBottle) && !On(c.plate) && !On(c.knifeOlives));
		AddingOil2 oil = c.oilBottle.GetComponentInChildren<AddingOil2>();
		oil.SendMessage("OnTriggerEnter", Hit("bowl"));
		EngineHost.Run(0.85f);
		Assert.True(On(oil.particle) && oil.oilInBowl.GetComponent<TweenScale>().enabled);
		// 0.85 + 2.9 = 3.75 after the bowl hit the oil bottle is gone and soy sauce offered while
		// salt stays hidden.
		EngineHost.Run(2.9f);
		Assert.True(!On(c.oilBottle) && On(c.SoyaSouceBottle) && Offered(c.SoyaSouceBottle) && !On(c.SaltBottle));
		c.SoyaSouceBottle.GetComponentInChildren<AddingOil2>().SendMessage("OnTriggerEnter", Hit("bowl"));
		EngineHost.Run(3.8f);
		Assert.True(!On(c.SoyaSouceBottle) && Offered(c.SaltBottle));
		c.SaltBottle.GetComponentInChildren<AddingSalt>().SendMessage("OnTriggerEnter", Hit("bowl"));
		// The next buttons appear between 4.1 and 4.6 after the salt hits the bowl.
		EngineHost.Run(4.1f);
		Assert.False(On(c.nextButtons));
		EngineHost.Run(0.5f);
		Assert.True(On(c.nextButtons) && !On(c.SaltBottle));
		c.OnNextButtonclick();
		Assert.Contains("Panel shown: GrillingScreen2", EngineHost.Log);
	}

	[Fact]
	public void CoilMatchAndTwoCooksWithATurnBetweenGrillTheChosenSteak()
	{
		// Picks the third steak art loaded in Grilling.
		GameManager.Instance.selectedIndex = 2;
		GrillingScreen2 g = Show<GrillingScreen2>(GameState.GrillingScreen2);
		Assert.Same(grilling.differentSteakes[2], g.steakUITexture.mainTexture);
		Assert.True(On(g.coilsGesture) && Offered(g.coil) && !On(g.matchBox));
		AddCoil coil = g.coil.GetComponentInChildren<AddCoil>();
		// The Stove tag places the coil, so after 0.75 coil3 sits on its target and the match box
		// hint is on.
		coil.SendMessage("OnTriggerEnter", Hit("Stove"));
		EngineHost.Run(0.75f);
		Assert.True(coil.coil3placementpostion.transform.position == coil.coil3.transform.position && !Offered(g.coil) && On(g.matchBoxGuesture));

		g.OnPressedMatchBox();
		Assert.True(On(g.fire) && !On(g.matchBoxGuesture));
		EngineHost.Run(2.8f);
		Assert.True(On(g.firedPAn) && !On(g.fire) && !On(g.matchBox) && On(g.steak));
		// The first cook is sampled midway: 3 later the bar reads between 0.3 and 0.7, and 3.5
		// after that the steak is turning with the bar hidden.
		EngineHost.Run(3f);
		Assert.InRange(g.progressBar.GetComponent<UIProgressBar>().value, 0.3f, 0.7f);
		EngineHost.Run(3.5f);
		Assert.True(g.steak.GetComponent<NeddleRotation>().enabled && g.steak.transform.eulerAngles.z != 0 && !On(g.progressBar));
		// The turn stops within 0.5 with the rotation back to zero before the second cook.
		EngineHost.Run(0.5f);
		Assert.True(!g.steak.GetComponent<NeddleRotation>().enabled && g.steak.transform.eulerAngles == Vector3.zero);
		// Next appears between 3 and 4.5 after the turn, with the particles no longer emitting.
		EngineHost.Run(3f);
		Assert.False(On(g.nextButton));
		EngineHost.Run(1.5f);
		Assert.True(On(g.nextButton) && !On(g.progressBar) && !g.particle.GetComponent<ParticleEmitter>().emit);
		g.OnNextButtonclick();
		Assert.Contains("Panel shown: DecorationScreen2", EngineHost.Log);
	}

	[Fact]
	public void DecorationChoicesAndBinsSetTheAddOnAndJuiceAndNextWaitsTenSeconds()
	{
		DecorationScreen2 d = Show<DecorationScreen2>(GameState.DecorationScreen2);
		// Lock flags, four add-ons then five juices: add-ons 2 and 3 and juices 3 and 4 start
		// locked.
		Assert.Equal("False False True True False False False True True", string.Join(" ", d.addOnInGrid.Concat(d.juiceInGrid).Select(Locked)));
		// A second add-on replaces the first: 0 then 1 leaves addOns "1" and only item 1 on
		// screen.
		d.addOnsItemClicked(d.addOnInGrid[0]);
		d.addOnsItemClicked(d.addOnInGrid[1]);
		d.JuicesItemClicked(d.juiceInGrid[2]);
		Assert.Equal(("1", "2", "1", "2"), (GameManager.Instance.addOns, GameManager.Instance.juices, Shown(d.addOnsOnScreen), Shown(d.juicesOnScreen)));
		GameObject bin = G(d, "bin");
		// The bin object clears both choices to null and hides every item on screen.
		d.addOnsItemClicked(bin);
		d.JuicesItemClicked(bin);
		Assert.Equal((null, null, "", ""), (GameManager.Instance.addOns, GameManager.Instance.juices, Shown(d.addOnsOnScreen), Shown(d.juicesOnScreen)));
		// Next shows between 9.8 and 10.1 into the fact.
		EngineHost.Run(9.8f);
		Assert.False(On(d.nextButton));
		EngineHost.Run(0.3f);
		Assert.True(On(d.nextButton));
		d.NextButton();
		Assert.Contains("Panel shown: FinalScreen2", EngineHost.Log);
	}

	[Fact]
	public void LockedDecorationOpensThePopupAndItsVideoUnlocksIt()
	{
		DecorationScreen2 d = Show<DecorationScreen2>(GameState.DecorationScreen2);
		// A locked juice offers juicesDictionary["4"] but neither chooses nor shows it.
		d.JuicesItemClicked(d.juiceInGrid[4]);
		Assert.True(Offer().Item3 == GameManager.Instance.juicesDictionary["4"] && GameManager.Instance.juices == null && !On(d.juicesOnScreen[4]));
		// Cancel closes that popup so the add-on click opens a new one.
		Scene.Shown<WatchVideoPopup>().OnCancelButtonClicked();
		d.addOnsItemClicked(d.addOnInGrid[3]);
		EngineHost.Step();
		WatchVideoPopup popup = Scene.Shown<WatchVideoPopup>();
		Assert.True(popup.itemToUnloclText.text == "AddOn" && popup.itemToUnlockTexture.mainTexture == d.addOnInGrid[3].GetComponent<UITexture>().mainTexture);
		// Watching unlocks add-on 3 and hides its lock, so the next click chooses it.
		popup.OnWatchVideoButtonClicked();
		Assert.False(GameManager.Instance.addOnsDictionary["3"].isLocked || Locked(d.addOnInGrid[3]));
		d.addOnsItemClicked(d.addOnInGrid[3]);
		Assert.Equal(("3", "3"), (GameManager.Instance.addOns, Shown(d.addOnsOnScreen)));
	}

	[Fact]
	public void FinalOffersTheLockedPlayAgainOnlyWhileASteakIsLocked()
	{
		FinalPanel2 f = Show<FinalPanel2>(GameState.FinalScreen2);
		// With steak 2 locked the two locked play-again buttons show; after unlocking it the panel
		// is shown again and the plain button replaces them.
		Assert.True(!On(f.unlockNextButton) && On(f.lockNextButton) && On(f.lockNextButton1));
		GameManager.Instance.steakesDictionary["2"].isLocked = false;
		f = Show<FinalPanel2>(GameState.FinalScreen2);
		Assert.True(On(f.unlockNextButton) && !On(f.lockNextButton) && !On(f.lockNextButton1));
	}

	[Fact]
	public void FinalShowsTheChoicesAndTheSteakIsBittenWhereItIsPressed()
	{
		Show<BasePanel>(GameState.SelectionScene2);
		DecorationScreen2 d = Show<DecorationScreen2>(GameState.DecorationScreen2);
		d.addOnsItemClicked(d.addOnInGrid[1]);
		d.JuicesItemClicked(d.juiceInGrid[2]);
		d.NextButton();
		EngineHost.Step();
		FinalPanel2 f = Scene.Shown<FinalPanel2>();
		Assert.Equal(("1", "2"), (Shown(f.addOnsOnScreen), Shown(f.juicesOnScreen)));
		Texture2D canvas = (Texture2D)f.steakUItexture.GetComponent<UITexture>().mainTexture;
		// The quad's centre is 200 right of and 100 below the screen centre, so this press hits
		// pixel (32, 32) of 64; the brush also clears (29, 35) but not (27, 32).
		EngineHost.SetPointer(new Vector3(Screen.width / 2 + 200, Screen.height / 2 - 100, 0), true);
		EngineHost.Step();
		Assert.Equal((0f, 0f, 1f, 1f), (canvas.GetPixel(32, 32).a, canvas.GetPixel(29, 35).a, canvas.GetPixel(27, 32).a, canvas.GetPixel(0, 0).a));
		// A press off the quad, at the screen's centre, bites nothing.
		EngineHost.SetPointer(new Vector3(Screen.width / 2, Screen.height / 2, 0), true);
		EngineHost.Step();
		EngineHost.SetPointer(Vector3.zero, false);
		// Only the first bite's 64 pixels are cleared.
		Assert.Equal(64, canvas.GetPixels().Count(p => p.a == 0));

		// While steak 2 is locked the offer is the Fish frame and that steak; with the 1_Beaf save
		// set to "True" it becomes steak 1 and the Beaf frame.
		f.PLayAgainLockedButton();
		Assert.Equal(("Fish", final.frame[1], GameManager.Instance.steakesDictionary["2"]), Offer());
		GameNavigationController.Instance.PopMenu();
		PlayerPrefs.SetString("1_Beaf", "True");
		f.PLayAgainLockedButton();
		Assert.Equal(("Beaf", final.frame[0], GameManager.Instance.steakesDictionary["1"]), Offer());
		Assert.Equal("Panel shown: WatchVideoPopup", EngineHost.Log.Last());
		GameNavigationController.Instance.PopMenu();
		// Play again shows the cutting panel; home from a new final panel returns to the main
		// menu.
		f.PLayAgainButton();
		Assert.True(On(Scene.Shown<CuttingPanel2>().gameObject));
		Show<FinalPanel2>(GameState.FinalScreen2).HomeButton();
		EngineHost.Step();
		Assert.Equal(GameState.MainMenu, Scene.Shown<BasePanel>().state);
	}
}
