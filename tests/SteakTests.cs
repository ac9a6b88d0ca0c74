using System;
using System.Linq;
using UnityEngine;
using Xunit;
using GameState = GameNavigationController.GameState;

/// <summary>The steak path: cutting and marinade, grilling, decoration, final table and eating.</summary>
public class SteakTests
{
	static readonly Type Box = typeof(BoxCollider), Drag = typeof(UIDragObject), TC2 = typeof(ToolController2),
		TP = typeof(TweenPosition), TA = typeof(TweenAlpha), TS = typeof(TweenScale), TR = typeof(TweenRotation), Tex = typeof(UITexture);
	internal static GrillingScreen2 grilling;
	internal static FinalPanel2 final;

	public SteakTests()
	{
		Scene.NewWorld();
		Scene.Managers();
		Screens();
	}

	/// <summary>The navigation with the menu, the four steak screens and the popups they open.</summary>
	internal static void Screens(params BasePanel[] more)
	{
		WatchVideoPopup popup = Scene.Panel<WatchVideoPopup>(GameState.WatchVideoPopup, true);
		popup.itemToUnlockTexture = G(popup, "icon", Tex).GetComponent<UITexture>();
		popup.itemToUnloclText = G(popup, "name", typeof(UILabel)).GetComponent<UILabel>();
		Scene.Navigation(GameState.MainMenu, more.Concat(new BasePanel[] { Scene.Panel<BasePanel>(GameState.MainMenu), Cutting(), Grilling(),
			Decoration(), Final(), popup, Scene.Panel<BasePanel>(GameState.CongratzPopup, true) }).ToArray());
	}

	// A child as the scene holds it: tweens wait to be played, drag items to be offered.
	static GameObject G(Component p, string name, params Type[] types) { return G(p.gameObject, name, types); }
	static GameObject G(GameObject p, string name, params Type[] types)
	{
		GameObject go = Scene.Child(p, name, types);
		foreach (Behaviour b in go.GetComponents<Behaviour>().Where(b => b is UITweener || b is UIDragObject || b is NeddleRotation)) b.enabled = false;
		if (go.GetComponent<UIDragObject>() != null) go.GetComponent<BoxCollider>().enabled = false;
		return go;
	}
	static GameObject Off(GameObject go) { go.SetActive(false); return go; }
	static GameObject Tool(GameObject p, string name, params Type[] tweens) { return G(p, name, new[] { Box, Drag, TC2 }.Concat(tweens).ToArray()); }
	static T Part<T>(GameObject tool) { return G(tool, "part", Box, typeof(T)).GetComponent<T>(); }
	internal static Collider Hit(string tag) { GameObject go = new GameObject(tag, Box) { tag = tag }; return go.GetComponent<Collider>(); }
	static Texture2D Solid(int size) { Texture2D t = new Texture2D(size, size); t.SetPixels(Enumerable.Repeat(Color.red, size * size).ToArray()); return t; }
	internal static T Show<T>(GameState state) where T : UnityEngine.Object { GameNavigationController.Instance.PushPanel(state); EngineHost.Step(); return Scene.Shown<T>(); }
	static GameObject[] Row(GameObject p, string name, int n, params Type[] types) { return Enumerable.Range(0, n).Select(i => G(p, i.ToString(), types)).ToArray(); }

	static CuttingPanel2 Cutting()
	{
		CuttingPanel2 c = Scene.Panel<CuttingPanel2>(GameState.SelectionScene2);
		GameObject p = c.gameObject, board = G(p, "board"), home = G(p, "knifeHome");
		board.transform.position = new Vector3(100, 50, 0);
		GameObject[] veg = new GameObject[4], slices = new GameObject[4], knives = new GameObject[4], vegG = new GameObject[4], sliceG = new GameObject[4], knifeG = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			veg[i] = G(p, "full" + i, Box, Drag, TA);
			slices[i] = Off(G(p, "slices" + i, Box, Drag, TA));
			vegG[i] = Off(G(p, "g")); sliceG[i] = Off(G(p, "g")); knifeG[i] = Off(G(p, "g"));
			knives[i] = Tool(p, "knife" + i, TP, TP, TP, TP, TA);
			ApplyKnife k = Part<ApplyKnife>(knives[i]);
			k.guesture = knifeG[i]; k.placementpostion = board; k.firstPlacementpostion = home;
			k.NextKnifeNumber = (i + 1).ToString(); k.fullVegetables = veg[i]; k.slices = slices[i];
			if (i > 0) Off(knives[i]);
		}
		(c.fullOnion, c.fullTomato, c.fullMashrooms, c.fullOlives) = (veg[0], veg[1], veg[2], veg[3]);
		(c.knife, c.knifeTomato, c.knifeMashrooms, c.knifeOlives) = (knives[0], knives[1], knives[2], knives[3]);
		(c.onionSlice, c.tomatoSlice, c.mashroomsSlice, c.olivesSlice) = (slices[0], slices[1], slices[2], slices[3]);
		(c.fullOnionGesture, c.fullTomatoGesture, c.fullMashroomsGesture, c.fullOlivesGesture) = (vegG[0], vegG[1], vegG[2], vegG[3]);
		(c.knifeGesture, c.knifeTomatoGesture, c.knifeMashroomsGesture, c.knifeOlivesGesture) = (knifeG[0], knifeG[1], knifeG[2], knifeG[3]);
		(c.onionSliceGesture, c.tomatoSliceGesture, c.mashroomsSliceGesture, c.olivesSliceGesture) = (sliceG[0], sliceG[1], sliceG[2], sliceG[3]);
		c.bowl = G(p, "bowl", TP); c.plate = G(p, "plate", TA); c.nextButtons = Off(G(p, "next"));
		c.oilBottle = Oil(p, "oil", "soayaSauce"); c.SoyaSouceBottle = Oil(p, "soya", "Salt");
		c.SaltBottle = Off(Tool(p, "salt", TP, TP, TR, TA));
		AddingSalt salt = Part<AddingSalt>(c.SaltBottle);
		(salt.gesture, salt.particle, salt.placementPositionObject) = (G(p, "g"), Off(G(p, "salt")), G(p, "saltAt"));
		return c;
	}

	static GameObject Oil(GameObject p, string name, string next)
	{
		GameObject bottle = Off(Tool(p, name, TP, TR, TA));
		AddingOil2 oil = Part<AddingOil2>(bottle);
		(oil.gesture, oil.particle, oil.oilPlacement, oil.nextItem) = (G(p, "g"), Off(G(p, "drops", Tex, TA)), G(p, "at"), next);
		oil.particle.GetComponent<UITexture>().fillAmount = 0;
		(oil.oilInBowl, oil.cap, oil.droppingoil) = (G(p, "inBowl", TS), G(p, "cap", TA), G(p, "drop", TS));
		return bottle;
	}

	static GrillingScreen2 Grilling()
	{
		GrillingScreen2 g = grilling = Scene.Panel<GrillingScreen2>(GameState.GrillingScreen2);
		GameObject p = g.gameObject, tool = Tool(p, "coil"), group = G(p, "coils", TA);
		AddCoil coil = Part<AddCoil>(tool);
		GameObject[] coils = Row(group, "coil", 5), at = Row(p, "at", 6);
		for (int i = 0; i < 6; i++) at[i].transform.position = new Vector3(10 * i, 5, 0);
		coil.guesture = g.coilsGesture = Off(G(p, "g"));
		(coil.coil0, coil.coil1, coil.coil2, coil.coil3, coil.coil4, coil.coil5) = (coil.gameObject, coils[0], coils[1], coils[2], coils[3], coils[4]);
		(coil.coil0placementpostion, coil.coil1placementpostion, coil.coil2placementpostion) = (at[0], at[1], at[2]);
		(coil.coil3placementpostion, coil.coil4placementpostion, coil.coil5placementpostion, coil.nextItem) = (at[3], at[4], at[5], "MatchBox");
		(g.coil, g.matchStcik, g.fire, g.firedPAn, g.coilscontainer) = (tool, G(p, "stick", TP, TA), Off(G(p, "fire")), Off(G(p, "pan")), group);
		(g.matchBox, g.matchBoxGuesture, g.spectula, g.steak) = (Off(G(p, "box", TA)), Off(G(p, "g")), Off(G(p, "spatula", TP, TP)), Off(G(p, "steak", TP, TP, typeof(NeddleRotation))));
		g.progressBar = G(Off(G(p, "bar")), "fill", typeof(UIProgressBar));
		(g.uncookedStake, g.cookedStake) = (G(p, "raw", TA).GetComponent<TweenAlpha>(), G(p, "done", TA).GetComponent<TweenAlpha>());
		g.differentSteakes = new Texture[] { Resources.Load<Texture>("Steaks/0"), Resources.Load<Texture>("Steaks/1"), Resources.Load<Texture>("Steaks/2") };
		(g.steakUITexture, g.nextButton, g.particle) = (G(p, "art", Tex).GetComponent<UITexture>(), Off(G(p, "next")), G(p, "smoke", typeof(ParticleEmitter)));
		return g;
	}

	static DecorationScreen2 Decoration()
	{
		DecorationScreen2 d = Scene.Panel<DecorationScreen2>(GameState.DecorationScreen2);
		GameObject p = d.gameObject;
		d.addOnInGrid = Row(p, "addOn", 4, Tex); d.juiceInGrid = Row(p, "juice", 5, Tex);
		foreach (GameObject item in d.addOnInGrid.Concat(d.juiceInGrid))
			G(item, "lock").transform.parent.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Items/" + item.name);
		(d.addOnsOnScreen, d.juicesOnScreen, d.subScrollViews) = (Row(p, "a", 4).Select(Off).ToArray(), Row(p, "j", 5).Select(Off).ToArray(), Row(p, "view", 2).Select(Off).ToArray());
		(d.nextButton, d.sideBg) = (Off(G(p, "next")), Off(G(p, "side")));
		return d;
	}

	static FinalPanel2 Final()
	{
		FinalPanel2 f = final = Scene.Panel<FinalPanel2>(GameState.FinalScreen2);
		f.mpaint = G(f, "paint", typeof(MeshRenderer), typeof(unitycoder_EatingPaint.EatingPaint));
		f.mpaint.GetComponent<Renderer>().sharedMaterial = new Material();
		f.mpaint.GetComponent<unitycoder_EatingPaint.EatingPaint>().customBrush = Solid(8);
		(f.steakImage, f.steakUItexture, f.frame) = (Solid(64), G(f, "steak", Tex), new Texture[] { Resources.Load<Texture>("Frames/Beaf"), Resources.Load<Texture>("Frames/Fish") });
		(f.addOnsOnScreen, f.juicesOnScreen) = (Row(f.gameObject, "a", 4).Select(Off).ToArray(), Row(f.gameObject, "j", 5).Select(Off).ToArray());
		return f;
	}

	static bool On(GameObject go) { return go.activeInHierarchy; }
	static bool Offered(GameObject go) { return go.GetComponent<BoxCollider>().enabled && go.GetComponent<UIDragObject>().enabled; }
	static string Shown(GameObject[] items) { return string.Join(",", Enumerable.Range(0, items.Length).Where(i => On(items[i]))); }

	[Fact]
	public void KnifeOnTheBoardCutsAndOffersTheNextKnifeAndTheSlices()
	{
		CuttingPanel2 c = Show<CuttingPanel2>(GameState.SelectionScene2);
		Assert.True(On(c.fullOnionGesture) && Offered(c.fullOnion) && !Offered(c.knife));
		c.KnifeActivation("0");
		c.EnableNextItem("knife");
		Assert.True(On(c.knifeGesture) && Offered(c.knife) && !On(c.knifeTomato));
		c.knife.SendMessage("OnPress", true);
		Assert.False(On(c.knifeGesture));
		c.knife.SendMessage("OnPress", false);
		Assert.True(On(c.knifeGesture));

		GameObject blade = c.knife.transform.GetChild(0).gameObject;
		blade.SendMessage("OnTriggerEnter", Hit("bowl"));
		Assert.True(Offered(c.knife));
		blade.SendMessage("OnTriggerEnter", Hit("board"));
		Assert.False(Offered(c.knife) || c.knife.GetComponent<ToolController2>().enabled || On(c.knifeGesture));
		EngineHost.Run(0.75f);
		Assert.Equal(new Vector3(100, 50, 0), c.knife.transform.position);
		c.knife.SendMessage("OnPress", false);
		Assert.False(On(c.knifeGesture));
		EngineHost.Run(2.7f);
		Assert.True(On(c.knifeTomato) && !On(c.knife) && !On(c.fullOnion));
		Assert.True(On(c.onionSlice) && Offered(c.onionSlice) && On(c.onionSliceGesture) && !Offered(c.tomatoSlice));
	}

	[Fact]
	public void BottlesPourInTurnIntoTheBowlAndNextOpensTheGrill()
	{
		CuttingPanel2 c = Show<CuttingPanel2>(GameState.SelectionScene2);
		c.EnableNextItem("CenteredBowl");
		Assert.True(c.bowl.GetComponent<TweenPosition>().enabled && c.plate.GetComponent<TweenAlpha>().enabled && !On(c.oilBottle));
		EngineHost.Run(0.85f);
		Assert.True(On(c.oilBottle) && Offered(c.oilBottle) && !On(c.plate) && !On(c.knifeOlives));

		AddingOil2 oil = c.oilBottle.GetComponentInChildren<AddingOil2>();
		c.oilBottle.SendMessage("OnPress", true);
		Assert.True(!On(oil.gesture) && oil.cap.GetComponent<TweenAlpha>().enabled);
		oil.SendMessage("OnTriggerEnter", Hit("board"));
		Assert.True(Offered(c.oilBottle));
		oil.SendMessage("OnTriggerEnter", Hit("bowl"));
		EngineHost.Run(0.85f);
		Assert.True(On(oil.particle) && oil.particle.GetComponent<UITexture>().fillAmount == 1 && oil.oilInBowl.GetComponent<TweenScale>().enabled);
		EngineHost.Run(2.7f);
		Assert.True(!On(c.oilBottle) && On(c.SoyaSouceBottle) && Offered(c.SoyaSouceBottle) && !On(c.SaltBottle));

		c.SoyaSouceBottle.GetComponentInChildren<AddingOil2>().SendMessage("OnTriggerEnter", Hit("bowl"));
		EngineHost.Run(3.6f);
		Assert.True(!On(c.SoyaSouceBottle) && On(c.SaltBottle) && Offered(c.SaltBottle));

		AddingSalt salt = c.SaltBottle.GetComponentInChildren<AddingSalt>();
		salt.SendMessage("OnTriggerEnter", Hit("bowl"));
		EngineHost.Run(1.5f);
		Assert.True(On(salt.particle) && c.SaltBottle.GetComponents<TweenPosition>()[1].enabled);
		EngineHost.Run(2.5f);
		Assert.False(On(c.nextButtons));
		EngineHost.Run(0.4f);
		Assert.True(On(c.nextButtons) && !On(c.SaltBottle) && !On(salt.particle));
		c.OnNextButtonclick();
		Assert.Contains("Panel shown: GrillingScreen2", EngineHost.Log);
	}

	[Fact]
	public void CoilMatchAndTwoCooksWithATurnBetweenGrillTheChosenSteak()
	{
		GameManager.Instance.selectedIndex = 2;
		GrillingScreen2 g = Show<GrillingScreen2>(GameState.GrillingScreen2);
		Assert.Same(grilling.differentSteakes[2], g.steakUITexture.mainTexture);
		Assert.True(On(g.coilsGesture) && Offered(g.coil) && !On(g.matchBox));
		g.coil.SendMessage("OnPress", true);
		Assert.False(On(g.coilsGesture));
		g.coil.SendMessage("OnPress", false);
		AddCoil coil = g.coil.GetComponentInChildren<AddCoil>();
		coil.SendMessage("OnTriggerEnter", Hit("Stove"));
		Assert.False(On(g.coilsGesture) || Offered(g.coil));
		EngineHost.Run(0.75f);
		Assert.Equal(coil.coil3placementpostion.transform.position, coil.coil3.transform.position);
		Assert.True(On(g.matchBox) && On(g.matchBoxGuesture));

		g.OnPressedMatchBox();
		Assert.True(On(g.fire) && !On(g.matchBoxGuesture) && !On(g.firedPAn));
		EngineHost.Run(2.1f);
		Assert.True(On(g.firedPAn) && !On(g.fire) && On(g.matchBox) && !On(g.steak));
		EngineHost.Run(0.7f);
		Assert.True(!On(g.matchBox) && On(g.steak) && On(g.spectula) && !On(g.progressBar));
		EngineHost.Run(3f);
		float half = g.progressBar.GetComponent<UIProgressBar>().value;
		Assert.True(On(g.progressBar) && half > 0.3f && half < 0.7f);
		EngineHost.Run(2.3f);
		Assert.True(!On(g.progressBar) && !g.steak.GetComponent<NeddleRotation>().enabled);
		EngineHost.Run(1.2f);
		Assert.True(g.steak.GetComponent<NeddleRotation>().enabled && g.steak.transform.eulerAngles.z != 0);
		EngineHost.Run(0.5f);
		Assert.True(!g.steak.GetComponent<NeddleRotation>().enabled && g.steak.transform.eulerAngles == Vector3.zero);
		EngineHost.Run(3f);
		Assert.True(On(g.progressBar) && !On(g.nextButton));
		EngineHost.Run(1.5f);
		Assert.True(On(g.nextButton) && !On(g.progressBar) && !g.particle.GetComponent<ParticleEmitter>().emit);
		g.OnNextButtonclick();
		Assert.Contains("Panel shown: DecorationScreen2", EngineHost.Log);
	}

	[Fact]
	public void DecorationChoicesAndBinsSetTheAddOnAndJuiceAndNextWaitsTenSeconds()
	{
		GameManager.Instance.addOns = "3";
		DecorationScreen2 d = Show<DecorationScreen2>(GameState.DecorationScreen2);
		Assert.Null(GameManager.Instance.addOns);
		Assert.Equal(new[] { false, false, true, true }, d.addOnInGrid.Select(i => On(i.transform.GetChild(0).gameObject)));
		Assert.Equal(new[] { false, false, false, true, true }, d.juiceInGrid.Select(i => On(i.transform.GetChild(0).gameObject)));
		d.OnClickTableItem("1");
		Assert.True(On(d.sideBg) && On(d.subScrollViews[1]) && !On(d.subScrollViews[0]));
		d.addOnsItemClicked(d.addOnInGrid[0]);
		d.addOnsItemClicked(d.addOnInGrid[1]);
		d.JuicesItemClicked(d.juiceInGrid[2]);
		Assert.Equal(("1", "2"), (GameManager.Instance.addOns, GameManager.Instance.juices));
		Assert.Equal(("1", "2"), (Shown(d.addOnsOnScreen), Shown(d.juicesOnScreen)));
		GameObject bin = G(d, "bin");
		d.addOnsItemClicked(bin);
		d.JuicesItemClicked(bin);
		Assert.Equal((null, null), (GameManager.Instance.addOns, GameManager.Instance.juices));
		Assert.Equal(("", ""), (Shown(d.addOnsOnScreen), Shown(d.juicesOnScreen)));
		EngineHost.Run(9.8f);
		Assert.False(On(d.nextButton));
		EngineHost.Run(0.2f);
		Assert.True(On(d.nextButton));
		d.NextButton();
		Assert.Contains("Panel shown: FinalScreen2", EngineHost.Log);
	}

	[Fact]
	public void LockedDecorationOpensThePopupAndItsVideoUnlocksIt()
	{
		DecorationScreen2 d = Show<DecorationScreen2>(GameState.DecorationScreen2);
		d.JuicesItemClicked(d.juiceInGrid[4]);
		Assert.Same(GameManager.Instance.juicesDictionary["4"], InAppPurchases.Instance.itemToUnlock);
		Scene.Shown<WatchVideoPopup>().OnCancelButtonClicked();
		d.addOnsItemClicked(d.addOnInGrid[3]);
		Assert.Null(GameManager.Instance.addOns);
		EngineHost.Step();
		WatchVideoPopup popup = Scene.Shown<WatchVideoPopup>();
		Assert.Equal("AddOn", popup.itemToUnloclText.text);
		Assert.Same(d.addOnInGrid[3].GetComponent<UITexture>().mainTexture, popup.itemToUnlockTexture.mainTexture);
		popup.OnWatchVideoButtonClicked();
		Assert.False(GameManager.Instance.addOnsDictionary["3"].isLocked);
		Assert.False(On(d.addOnInGrid[3].transform.GetChild(0).gameObject));
		d.addOnsItemClicked(d.addOnInGrid[3]);
		Assert.Equal("3", Shown(d.addOnsOnScreen));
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
		Assert.NotSame(final.steakImage, canvas);
		Assert.Equal(1f, canvas.GetPixel(32, 32).a);
		EngineHost.SetPointer(new Vector3(Screen.width / 2, Screen.height / 2, 0), true);
		EngineHost.Step();
		EngineHost.SetPointer(Vector3.zero, false);
		Assert.Equal((0f, 0f, 1f, 1f), (canvas.GetPixel(32, 32).a, canvas.GetPixel(29, 35).a, canvas.GetPixel(27, 32).a, canvas.GetPixel(0, 0).a));
		Assert.Equal(1f, ((Texture2D)final.steakImage).GetPixel(32, 32).a);
		Assert.Equal(Color.red, canvas.GetPixel(40, 40));

		f.PLayAgainLockedButton();
		Assert.Equal(("Fish", final.frame[1]), (InAppPurchases.Instance.itemToUnlockText, InAppPurchases.Instance.itemToUnlockTexture));
		Assert.Same(GameManager.Instance.steakesDictionary["2"], InAppPurchases.Instance.itemToUnlock);
		GameNavigationController.Instance.PopMenu();
		PlayerPrefs.SetString("1_Beaf", "True");
		f.PLayAgainLockedButton();
		Assert.Equal(("Beaf", final.frame[0]), (InAppPurchases.Instance.itemToUnlockText, InAppPurchases.Instance.itemToUnlockTexture));
		Assert.Contains("Panel shown: WatchVideoPopup", EngineHost.Log);
		GameNavigationController.Instance.PopMenu();

		f.PLayAgainButton();
		EngineHost.Step();
		Assert.Equal(GameState.SelectionScene2, Scene.Shown<BasePanel>().state);
		Scene.Shown<CuttingPanel2>().OnNextButtonclick();
		Show<FinalPanel2>(GameState.FinalScreen2).HomeButton();
		EngineHost.Step();
		Assert.Equal(GameState.MainMenu, Scene.Shown<BasePanel>().state);
	}
}
