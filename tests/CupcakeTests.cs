/*
 * Builds the cupcake panels in a fresh world and drives each step through the panels' own
 * handlers, sent messages and simulated time. Build hands every panel to Scene.Navigation, and
 * Show pushes a state, runs 0.1 s and returns the panel then shown. Tweens are added disabled with
 * their end callbacks already attached, so tests call EngineHost.Run long enough for a step's
 * tweens to finish before checking it. Choices made on one panel reach later panels through
 * GameManager.Instance (flavour, plate, selected piece, oven state), and EngineHost.Log records
 * shares, opened URLs and panel changes for the asserts.
 */
using System;
using UnityEngine;
using ixbeZa;
using Xunit;
using GameState = GameNavigationController.GameState;

/// <summary>The cupcake path: batter, oven, toppings and eating, built as the scene built them.</summary>
public class CupcakeTests
{
	/// <summary>
	/// Indexed by flavour number: the tests pick 1 and 2 and expect Flavours[n] on the bowl's
	/// flavour texture and on the oven cake.
	/// </summary>
	static readonly Color[] Flavours = { Color.white, Color.red, Color.gray };
	/// <summary>
	/// The paint colour given to MobilePaint; the eating test expects exactly this colour at the
	/// pixel under the pointer.
	/// </summary>
	static readonly Color Bite = new Color(0.5f, 0.25f, 0f, 1f);

	public CupcakeTests()
	{
		Scene.NewWorld();
		EngineHost.SetScreen(1280, 720); // a fresh world keeps the last screen
		Scene.Managers();
		Build();
	}

	internal static void Build()
	{
		// MainMenu is the starting state; WatchVideoPopup has to be registered because a locked
		// fruit in the toppings test ends with that panel shown.
		Scene.Navigation(GameState.MainMenu, Scene.Panel<BasePanel>(GameState.MainMenu), Making(), Oven(), Toppings(), Eating(),
			Scene.Panel<BasePanel>(GameState.WatchVideoPopup, true));
	}

	internal static T Show<T>(GameState state) where T : BasePanel
	{
		GameNavigationController.Instance.PushPanel(state);
		// The panel is looked up only after 0.1 s of simulated time, so the push has had frames to
		// take effect.
		EngineHost.Run(0.1f);
		return Scene.Shown<T>();
	}

	static GameObject Go(Component parent, string name, params Type[] types) { return Scene.Child(parent, name, types); }

	static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }

	static UITexture Tex(Component parent, string name) { return Go(parent, name, typeof(UITexture)).GetComponent<UITexture>(); }

	static ParticleEmitter Particles(Component parent) { return Go(parent, "particles", typeof(ParticleEmitter)).GetComponent<ParticleEmitter>(); }

	// Stopped, with the end call that the scene wired.
	static T Tw<T>(GameObject go, float duration, MonoBehaviour target = null, string end = null) where T : UITweener
	{
		T tween = go.AddComponent<T>();
		// Disabled so nothing moves until something enables it; the end call names the target's
		// method by string, so renaming that method would leave the step never finishing.
		tween.enabled = false;
		tween.duration = duration;
		if (end != null) tween.onFinished.Add(new EventDelegate(target, end));
		return tween;
	}

	// A jar or egg the player drags onto the bowl.
	static T Item<T>(Component parent, string name) where T : MonoBehaviour
	{
		GameObject go = Go(parent, name, typeof(BoxCollider), typeof(UIDragObject), typeof(UITexture));
		// Every item gets a 0.5 s TweenRotation; Making adds the oil's OilFalling call to this
		// same tween.
		Tw<TweenRotation>(go, 0.5f);
		return go.AddComponent<T>();
	}

	// What a jar pours into the bowl; the fill's end calls the jar's reset.
	static GameObject Pour(Component bowl, MonoBehaviour jar, string reset)
	{
		GameObject fill = Go(bowl, jar.name + "InBowl");
		Tw<TweenPosition>(fill, 1f);
		// Only the 1.5 s scale tween carries the reset call, so the jar's reset runs after both
		// the 1 s move and the longer grow have ended.
		Tw<TweenScale>(fill, 1.5f, jar, reset);
		return fill;
	}

	// Moved, shaken, cracked (tween 2's end), and done when its yolk lands.
	static GameObject Egg(MonoBehaviour egg, Component bowl)
	{
		// i == 2 gives the third of the three 0.3 s moves the ActiveChildEgg call; the first two
		// have no end call.
		for (int i = 0; i < 3; i++) Tw<TweenPosition>(egg.gameObject, 0.3f, egg, i == 2 ? "ActiveChildEgg" : null);
		// The yolk starts hidden, and its own 0.3 s move ends with DeActiveEgg on the egg.
		GameObject yolk = Hidden(Go(bowl, "yolk"));
		Tw<TweenPosition>(yolk, 0.3f, egg, "DeActiveEgg");
		return yolk;
	}

	static MakingPanel Making()
	{
		MakingPanel p = Scene.Panel<MakingPanel>(GameState.MakingPanel);
		GameObject bowl = Go(p, "bowl", typeof(BoxCollider));
		// Tagged so this collider can be told apart when the first test sends it to each item as
		// OnTriggerEnter.
		bowl.tag = "MakingBowl";
		p.flavourINBowl = Tex(bowl.transform, "flavour");
		p.FlavourColors = Flavours;
		p.nextButton = Hidden(Go(p, "Next"));
		p.flavourBottle = Hidden(Go(p, "bottle"));
		AddingFlour flour = Item<AddingFlour>(p, "flour");
		flour.guesture = Go(flour, "hint");
		flour.particle = Particles(flour);
		// The assignment inside the call both stores the stream in flour.flour and gives it a 1 s
		// scale tween.
		Tw<TweenScale>(flour.flour = Go(flour, "stream"), 1f);
		flour.flourInBowl = Pour(bowl.transform, flour, "ResetflourBowl");
		AddingSugar sugar = Item<AddingSugar>(p, "sugar");
		sugar.guesture = Go(sugar, "hint");
		sugar.particle = Particles(sugar);
		sugar.sugarInBowl = Pour(bowl.transform, sugar, "ResetSugarJar");
		AddingOil oil = Item<AddingOil>(p, "oil");
		oil.GetComponent<TweenRotation>().onFinished.Add(new EventDelegate(oil, "OilFalling"));
		oil.guesture = Go(oil, "hint");
		Tw<TweenPosition>(oil.bottleCap = Go(oil, "cap"), 0.3f);
		oil.oilParticle = Hidden(Go(oil, "stream", typeof(UITexture)));
		oil.oilInBowl = Pour(bowl.transform, oil, "ResetOilJar");
		AddingEggs egg = Item<AddingEggs>(p, "egg");
		egg.guesture = Go(egg, "hint");
		egg.childEgg = Egg(egg, bowl.transform);
		AddingEgg1 egg1 = Item<AddingEgg1>(p, "egg1");
		egg1.childEgg = Egg(egg1, bowl.transform);
		ApplyWhisk whisk = Go(p, "whisk", typeof(Animation)).AddComponent<ApplyWhisk>();
		whisk.gesture = Go(whisk, "hint");
		whisk.flourWithWater = Tex(bowl.transform, "batter");
		whisk.finalMixture = Tex(bowl.transform, "mixture");
		// The mixture starts fully transparent on top of the batter texture.
		whisk.finalMixture.alpha = 0f;
		// Order matters: the first test treats indices 0 to 4 as the batter items, 5 as the
		// flavour box that must show only after egg1, and 6 as the whisk.
		p.ScreenItems = new[] { flour.gameObject, sugar.gameObject, oil.gameObject, egg.gameObject, egg1.gameObject, Go(p, "flavours"), whisk.gameObject };
		return p;
	}

	static BakingPanel Oven()
	{
		BakingPanel p = Scene.Panel<BakingPanel>(GameState.BakingPanel);
		p.tableCakes = new[] { Tex(p, "cake") };
		Tw<TweenPosition>(p.tableCakes[0].gameObject, 0.5f);
		p.On = Go(p, "On", typeof(BoxCollider));
		p.Off = Go(p, "Off", typeof(BoxCollider));
		// Both oven buttons start unclickable; the oven test expects On's collider enabled only
		// once the tray is in the slot.
		p.On.GetComponent<BoxCollider>().enabled = p.Off.GetComponent<BoxCollider>().enabled = false;
		// The 6 s arrow tween ends with Burned on the panel, so running past 6 s with the oven on
		// gives the burned status, as the early stop test checks with 6.5 s.
		Tw<TweenPosition>(p.barArrow = Go(p, "arrow", typeof(BakedBarArrow)), 6f, p, "Burned");
		Tw<TweenRotation>(p.glass = Go(p, "glass", typeof(BoxCollider)), 0.5f);
		// The tests expect texture 0 after an early stop, 1 after a stop in the Baked zone and 2
		// after a burn.
		p.statusTextures = Array.ConvertAll(new[] { 0, 1, 2 }, i => Resources.Load<Texture>("Status/" + i));
		p.status = Tex(p, "status");
		Tw<TweenScale>(p.status.gameObject, 0.3f);
		Tw<TweenRotation>(p.status.gameObject, 0.3f);
		p.barItems = Array.ConvertAll(new[] { "NotBaked", "Baked", "Burned" }, zone => Go(p, zone, typeof(BoxCollider)));
		// Each zone's tag is its own name: NotBaked, Baked or Burned.
		foreach (GameObject zone in p.barItems) zone.tag = zone.name;
		p.nextButton = Hidden(Go(p, "Next"));
		p.glassgesture = Go(p, "glassHint");
		p.FlavourColors = Flavours;
		p.smokeParticle = Particles(p);
		p.tray = Go(p, "tray", typeof(BoxCollider), typeof(UIDragObject));
		// The tray starts neither clickable nor draggable; the oven test expects RemoveGlass to
		// enable the drag.
		p.tray.GetComponent<BoxCollider>().enabled = p.tray.GetComponent<UIDragObject>().enabled = false;
		Tw<TweenRotation>(p.tray, 0.5f);
		Tw<TweenScale>(p.tray, 0.5f);
		BakingTray tray = p.tray.AddComponent<BakingTray>();
		tray.glass = p.glass;
		tray.On = p.On;
		tray.Off = p.Off;
		p.trayGesture = Go(p, "trayHint");
		// The tray and the panel share one button hint object.
		tray.buttonGesture = p.buttonGuesture = Go(p, "buttonHint");
		// The oven slot the tray is dropped onto, found by name in the oven test.
		Go(p, "slot", typeof(BoxCollider)).tag = "TrayInOven";
		return p;
	}

	// Six grid items, each with its lock cover as child 0.
	static GameObject[] Grid(Component p)
	{
		GameObject[] items = new GameObject[6];
		for (int i = 0; i < 6; i++) Go((items[i] = Go(p, "item" + i)).transform, "lock");
		return items;
	}

	static AddOnsPanel Toppings()
	{
		AddOnsPanel p = Scene.Panel<AddOnsPanel>(GameState.AddOnPanel);
		p.gameObject.AddComponent<UIPanel>();
		p.cake = Tex(p, "cake");
		p.cream = Tex(p, "cream");
		p.plate = Tex(p, "plate");
		p.preview = Tex(p, "preview");
		p.popUpTitleTexture = Tex(p, "title");
		p.popUps = Array.ConvertAll(new[] { 0, 1, 2, 3, 4, 5 }, i => Go(p, "popup" + i));
		// Titles load by popup name, so popup 3's title is Titles/popup3, which the toppings test
		// expects on popUpTitleTexture.
		p.popUpTitles = Array.ConvertAll(p.popUps, popUp => Resources.Load<Texture>("Titles/" + popUp.name));
		p.popUpBg = Go(p, "popupBg");
		// The hidden template; placed pieces are then read back as children of the four container
		// parents.
		p.candy = Hidden(Go(p, "piece", typeof(UITexture)));
		p.candyContainerParent = Go(p, "Candies");
		p.fruitContainerParent = Go(p, "Fruits");
		p.sprinkleContainerParent = Go(p, "Sprinkles");
		p.chocolateContainerParent = Go(p, "Chocolate");
		p.candiesInGrid = Grid(p);
		p.fruitsInGrid = Grid(p);
		p.platesInGrid = Grid(p);
		p.creamInGrid = Grid(p);
		p.sprinkleInGrid = Grid(p);
		p.chocolatesInGrid = Grid(p);
		p.FlavourColors = Flavours;
		p.PanningObjects = Go(p, "panning");
		// Empty arrays, so this panel has nothing extra to turn on, turn off or tween.
		p.itemToTurnOff = p.itemToTurnOn = new GameObject[0];
		p.TweenPosToTurnOn = new TweenPosition[0];
		p.TweenScalToTurnOn = new TweenScale[0];
		return p;
	}

	static EatingPanel Eating()
	{
		EatingPanel p = Scene.Panel<EatingPanel>(GameState.EatingPanel);
		p.gameObject.AddComponent<UIPanel>();
		p.plate = Tex(p, "plate");
		GameObject quad = Go(p, "paint", typeof(MeshRenderer));
		// A fresh material whose mainTexture the eating test reads back as the painted canvas.
		quad.GetComponent<Renderer>().material = new Material();
		p.mpaint = quad.AddComponent<MobilePaint>();
		// Starts disabled; the eating test expects painting to work once the panel is shown.
		p.mpaint.enabled = false;
		p.mpaint.paintColor = Bite;
		return p;
	}

	[Fact]
	public void BatterStepsThenFlavourMixerAndNextOpenTheOven()
	{
		MakingPanel p = Show<MakingPanel>(GameState.MakingPanel);
		// Each pass drops item i on the bowl by sending the bowl's collider, then gives the pour
		// or egg tweens 3 s to finish.
		for (int i = 0; i < 5; i++)
		{
			Assert.True(p.ScreenItems[i].activeSelf);
			p.ScreenItems[i].SendMessage("OnTriggerEnter", p.transform.Find("bowl").GetComponent<Collider>());
			EngineHost.Run(3f);
			Assert.Equal(i == 4, p.ScreenItems[5].activeSelf); // the first egg waits for the second
		}
		Assert.True(p.flavourBottle.activeSelf && !p.ScreenItems[4].activeSelf);
		// Flavour keys arrive as strings; "2" must set flavourNumber 2 and colour the bowl gray,
		// Flavours[2].
		p.FlavourClicked("2");
		Assert.True(GameManager.Instance.flavourNumber == 2 && Flavours[2] == p.flavourINBowl.color);
		Assert.True(p.ScreenItems[6].activeSelf && !p.ScreenItems[5].activeSelf);
		p.ScreenItems[6].SendMessage("OnPress", true);
		// Whisking takes between 9 and 11 s of simulated time: Next is still hidden at 9 s and
		// shown by 11 s.
		EngineHost.Run(9f);
		Assert.False(p.nextButton.activeSelf);
		EngineHost.Run(2f);
		Assert.True(p.nextButton.activeSelf && !p.ScreenItems[6].activeSelf);
		p.NextButtonClicked();
		EngineHost.Step();
		// The chosen flavour must reach the oven's cake colour through GameManager.
		Assert.Equal(Flavours[2], Scene.Shown<BakingPanel>().tableCakes[0].color);
	}

	/// <summary>
	/// Stands in for the arrow entering zone 0, 1 or 2 (NotBaked, Baked, Burned).
	/// </summary>
	static void Zone(BakingPanel p, int zone) { p.barArrow.SendMessage("OnTriggerEnter", p.barItems[zone].GetComponent<Collider>()); }

	[Fact]
	public void OvenStoppedInTheBakedZoneShowsNext()
	{
		GameManager.Instance.flavourNumber = 1;
		BakingPanel p = Show<BakingPanel>(GameState.BakingPanel);
		// Flavour 1 selects both the CakeNotBaked/1 texture and the red colour, Flavours[1].
		Assert.True(Resources.Load("CakeNotBaked/1") == p.tableCakes[0].mainTexture && Flavours[1] == p.tableCakes[0].color);
		p.RemoveGlass();
		Assert.True(p.tray.GetComponent<UIDragObject>().enabled);
		p.tray.SendMessage("OnTriggerEnter", p.transform.Find("slot").GetComponent<Collider>());
		EngineHost.Run(1f);
		Assert.True(p.On.GetComponent<BoxCollider>().enabled);
		p.OnOffBtnCallBack();
		Assert.True(GameManager.Instance.OnState && Resources.Load("CakeBaked/1") == p.tableCakes[0].mainTexture);
		// The arrow passes NotBaked and then Baked; stopping now must give the Baked status, so
		// the last zone entered counts.
		Zone(p, 0);
		Zone(p, 1);
		p.OnOffBtnCallBack();
		Assert.Same(p.statusTextures[1], p.status.mainTexture);
		Assert.True(p.nextButton.activeSelf && !p.buttonGuesture.activeSelf);
		p.OnNextButtonClick();
		Assert.Contains("Panel shown: AddOnPanel", EngineHost.Log);
	}

	[Fact]
	public void OvenStoppedEarlyOffersRetryAndTheArrowsEndBurns()
	{
		BakingPanel p = Show<BakingPanel>(GameState.BakingPanel);
		// Started and stopped after 1 s with no zone entered, which must give status 0 and offer a
		// retry.
		p.OnOffBtnCallBack();
		EngineHost.Run(1f);
		p.OnOffBtnCallBack();
		Assert.Same(p.statusTextures[0], p.status.mainTexture);
		Assert.True(p.buttonGuesture.activeSelf && p.On.activeSelf && !p.nextButton.activeSelf);
		p.OnOffBtnCallBack();
		// Restarted with the arrow in the Burned zone; 6.5 s lets the 6 s arrow tween end with its
		// Burned call.
		Zone(p, 2);
		EngineHost.Run(6.5f);
		Assert.True(!GameManager.Instance.OnState && p.status.gameObject.activeSelf && p.buttonGuesture.activeSelf && !p.nextButton.activeSelf);
		Assert.Same(p.statusTextures[2], p.status.mainTexture);
	}

	[Fact]
	public void ToppingsPopupsPiecesPlateCreamDeleteAndLocks()
	{
		AddOnsPanel p = Show<AddOnsPanel>(GameState.AddOnPanel);
		p.OnClickTableItem("3");
		Assert.True(p.popUps[3].activeSelf && p.popUpTitles[3] == p.popUpTitleTexture.mainTexture);
		p.CandyItemsClick("0");
		p.FruitsItemsClick("1");
		p.SprinklesItemsClick("2");
		p.ChocolateItemsClick("0");
		// Depths rise 1, 2, 3, 4 in placement order across the containers, so each new piece sits
		// above every earlier one whatever its kind.
		Assert.Equal(new[] { 1, 2, 3, 4 }, Array.ConvertAll(new[] { p.candyContainerParent, p.fruitContainerParent, p.sprinkleContainerParent,
			p.chocolateContainerParent }, box => box.transform.GetChild(0).GetComponent<UITexture>().depth));
		Assert.Same(Resources.Load("Chocolate/0"), p.preview.mainTexture);
		p.PannningDeleteButton();
		Assert.True(p.chocolateContainerParent.transform.childCount == 0 && p.preview.mainTexture == null && !p.PanningObjects.activeSelf);
		p.PlatesItemsClick("1");
		p.CreamItemsClick("1");
		Assert.Equal(new Vector3(-12, 54, 0), p.cream.transform.localPosition);
		Assert.True(Resources.Load("Plates/1") == p.plate.mainTexture && GameManager.Instance.plateName == "1");
		// Fruit 4 must be locked: clicking it records that fruit as the item to unlock and opens
		// the video popup.
		p.FruitsItemsClick("4");
		Assert.Same(GameManager.Instance.fruitDictionary["4"], InAppPurchases.Instance.itemToUnlock);
		Assert.Contains("Panel shown: WatchVideoPopup", EngineHost.Log);
	}

	[Fact]
	public void TheEleventhPieceRetexturesTheTenthAndDeleteSelectsTheLastLeft()
	{
		AddOnsPanel p = Show<AddOnsPanel>(GameState.AddOnPanel);
		// Ten candy 0 pieces fill the container; the eleventh click, candy 2, adds no child but
		// retextures the tenth, index 9.
		for (int i = 0; i < 10; i++) p.CandyItemsClick("0");
		p.CandyItemsClick("2");
		Transform candies = p.candyContainerParent.transform;
		Assert.Equal(10, candies.childCount);
		Assert.Same(Resources.Load("Candies/2"), candies.GetChild(9).GetComponent<UITexture>().mainTexture);
		// Deleting the selected tenth leaves 9 pieces and selects the last one left, index 8,
		// whose candy 0 texture becomes the preview.
		p.PannningDeleteButton();
		Assert.Equal(9, candies.childCount);
		Assert.Same(candies.GetChild(8).gameObject, GameManager.Instance.currentlyClickedGem);
		Assert.Same(Resources.Load("Candies/0"), p.preview.mainTexture);
	}

	[Fact]
	public void SprinkleBinClearsTheSelectionLikeTheOtherBins()
	{
		AddOnsPanel p = Show<AddOnsPanel>(GameState.AddOnPanel);
		p.SprinklesItemsClick("0");
		// The key "bin" must remove the placed sprinkle and clear both the selection and the
		// preview; the children are counted only after a Step.
		p.SprinklesItemsClick("bin");
		EngineHost.Step();
		Assert.Equal(0, p.sprinkleContainerParent.transform.childCount);
		Assert.Null((object)GameManager.Instance.currentlyClickedGem);
		Assert.Null(p.preview.mainTexture);
	}

	// The toppings screen with this plate choice, and its Next.
	static EatingPanel Eat(string plate)
	{
		AddOnsPanel tops = Show<AddOnsPanel>(GameState.AddOnPanel);
		// Passing "bin" here leaves the eating plate with no texture, as the last test checks.
		tops.PlatesItemsClick(plate);
		tops.OnNextButtonClicked();
		// The eating panel is looked up 0.2 s after Next.
		EngineHost.Run(0.2f);
		return Scene.Shown<EatingPanel>();
	}

	[Fact]
	public void EatingPaintsTheCaptureAndPlayAgainStartsAFreshBatter()
	{
		MakingPanel batter = Show<MakingPanel>(GameState.MakingPanel);
		batter.FlavourClicked("1");
		EatingPanel p = Eat("2");
		// The canvas is the texture MobilePaint put on the quad's material, sized to the screen.
		Texture2D canvas = (Texture2D)p.mpaint.GetComponent<Renderer>().material.mainTexture;
		Assert.True(canvas.width == Screen.width && canvas.height == Screen.height && Resources.Load("Plates/2") == p.plate.mainTexture);
		// Pressing at (200, 100) and stepping once paints there, while (600, 400), far away, stays
		// white.
		EngineHost.SetPointer(new Vector3(200, 100, 0), true);
		EngineHost.Step();
		Assert.Equal(Bite, canvas.GetPixel(200, 100));
		Assert.Equal(Color.white, canvas.GetPixel(600, 400));
		p.NextToPlayAgain();
		EngineHost.Step();
		MakingPanel again = Scene.Shown<MakingPanel>();
		// Play again must bring back a fresh batter: the first item showing, the whisk hidden and
		// the flavour back to 0.
		Assert.True(again.ScreenItems[0].activeSelf && !again.ScreenItems[6].activeSelf && GameManager.Instance.flavourNumber == 0);
	}

	[Fact]
	public void EatingWithNoPlateAndHomeShareMoreApps()
	{
		EatingPanel p = Eat("bin");
		Assert.Null(p.plate.mainTexture);
		p.SharingButtonClick();
		p.MoreButtonClick();
		p.HomeButtonClick();
		EngineHost.Step();
		// The shared image has the screen's size, 1280x720 as set in the constructor.
		Assert.Contains("Shared image " + Screen.width + "x" + Screen.height, EngineHost.Log);
		Assert.Contains(EngineHost.Log, line => line.StartsWith("OpenURL"));
		Assert.Equal(GameState.MainMenu, Scene.Shown<BasePanel>().state);
	}
}
