/*
 * Builds a headless pizza-making world screen by screen, then drives each screen through its
 * public handlers while the engine host advances time. The constructor creates every panel the
 * flow needs and gives each the children and fields its code reads. It then registers them for
 * navigation, starting at the main menu. Wire and Make fill only the public fields that are still
 * null, so anything set by hand must be set before its owner is wired. Tests open one screen with
 * Show, act on it, and wait with Until or EngineHost.Run. They read results from the panels,
 * GameManager, InAppPurchases and the host's log of shown panels.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using GameState = GameNavigationController.GameState;

public class PizzaTests
{
	/// <summary>
	/// The game manager singleton of the world built below; tests write characterNumber and the
	/// chosen names into it before showing a screen.
	/// </summary>
	GameManager game;

	/// <summary>
	/// xUnit makes a new instance for every test, so each test runs this constructor and starts
	/// from a fresh world.
	/// </summary>
	public PizzaTests()
	{
		Scene.NewWorld();
		EngineHost.SetScreen(1280, 720);
		Scene.Managers();
		game = GameManager.Instance;
		var shapes = Scene.Panel<SelectionScreenPanel3>(GameState.SelectionScreen3);
		// The four shape objects are named "0" to "3", so each loads the texture at "Shapes/" plus
		// its index, and the shape test can compare against "Shapes/2".
		shapes.shapes = Enumerable.Range(0, 4).Select(i => Scene.Child(shapes, "" + i, typeof(UITexture))).ToArray();
		foreach (GameObject shape in shapes.shapes)
		{
			shape.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Shapes/" + shape.name);
			// Each shape's first child is this lock, and the tests read GetChild(0).activeSelf as
			// whether the shape is locked.
			Scene.Child(shape, "lock");
		}
		// Wire creates the two nextPrevious arrows hidden, as Make does for every GameObject
		// field; they are switched on here so the shape test can see a choice hide the first one.
		foreach (GameObject arrow in Wire(shapes).nextPrevious) arrow.SetActive(true);
		var dough = Scene.Panel<DoughMakingScript>(GameState.DoughMaking);
		// The bowl's tag is what separates it from the untagged table collider in the drop test.
		Scene.Child(dough, "bowl", typeof(BoxCollider)).tag = "DoughMakingBowl";
		// The order of the six ingredient steps: shelfItems[i] holds the i-th, and the dough test
		// expects them to appear one at a time in this order.
		Type[] steps = { typeof(AddFlour), typeof(AddSugar), typeof(AddYeast), typeof(AddSalt), typeof(AddOliveOil), typeof(AddWater) };
		dough.shelfItems = steps.Select(step => ShelfItem(dough, step)).ToArray();
		// The water field is filled by the Wire call inside ShelfItem, so this line must come
		// after shelfItems is built; index 5 is AddWater in the steps array.
		dough.shelfItems[5].GetComponent<AddWater>().water.gameObject.AddComponent<UI2DSpriteAnimation>();
		dough.whisk = Scene.Child(dough, "whisk", typeof(Animation), typeof(ApplyWhisk));
		// Wire(dough) fills the dough screen's other null fields and keeps the whisk set just
		// above; the whisk's ApplyWhisk is then wired, and its finalMixture starts invisible.
		Wire(Wire(dough).whisk.GetComponent<ApplyWhisk>()).finalMixture.alpha = 0;
		dough.whisk.SetActive(false);
		var mould = Scene.Panel<MouldFilingPanel>(GameState.MouldFilling);
		// These two fields are set before Wire(mould), so they are kept and only the remaining
		// fields are generated.
		mould.mobilePaintObj = Scene.Child(mould, "paint", typeof(MeshRenderer), typeof(ixbeZa3.MobilePaint3), typeof(setscale));
		mould.baseMaterials = Enumerable.Range(0, 4).Select(i => new Material { mainTexture = new Texture2D(100, 100) }).ToArray();
		var spatula = Scene.Child(mould, "spatula", typeof(ApplySpectula)).GetComponent<ApplySpectula>();
		// The spatula paints on the same MobilePaint3 component that the mould screen holds.
		spatula.mobilePaintobj = mould.mobilePaintObj.GetComponent<ixbeZa3.MobilePaint3>();
		spatula.mobilePaintobj.brushSize = 2;
		Wire(mould);
		Wire(spatula);
		// flour exists only after Wire(spatula) has run; the end of its tween calls spectulaDone,
		// which the spatula test relies on to show the next button.
		spatula.flour.onFinished.Add(new EventDelegate(spatula, "spectulaDone"));
		var sauce = Wire(Scene.Panel<SauceScreen>(GameState.SauceScreen));
		sauce.cheeseButton.gameObject.AddComponent<TweenScale>();
		sauce.pizzacheese.alpha = 0;
		// The grater sits two levels under cheesePanel, beneath a "grater group" object.
		var grater = Scene.Child(Scene.Child(sauce.cheesePanel, "grater group"), "grater", typeof(TweenPosition), typeof(TweenScale), typeof(AddCheese));
		grater.GetComponent<AddCheese>().cheeseOnPizza = sauce.pizzacheese;
		// This is a chained assignment, so both tweens start disabled.
		grater.GetComponent<TweenPosition>().enabled = grater.GetComponent<TweenScale>().enabled = false;
		Wire(grater.GetComponent<AddCheese>());
		var topping = Scene.Panel<ToppingScreen>(GameState.ToppingScreen);
		// Each category gets a lock child, and taking the lock's parent returns the category
		// itself, so categories[i].transform.GetChild(0) is its lock.
		topping.categories = Enumerable.Range(0, 7).Select(i => Scene.Child(Scene.Child(topping, "category" + i), "lock").transform.parent.gameObject).ToArray();
		var cooking = Scene.Panel<CookingPanel>(GameState.CookingScreen);
		cooking.gameObject.AddComponent<UIPanel>();
		cooking.eatingPaint = Scene.Child(cooking, "eating", typeof(MeshRenderer), typeof(unitycoder_EatingPaint.EatingPaint)).GetComponent<unitycoder_EatingPaint.EatingPaint>();
		cooking.eatingPaint.GetComponent<Renderer>().material = new Material();
		// The brush is 8 by 8, and the next line fills all 64 of its pixels white.
		cooking.eatingPaint.customBrush = new Texture2D(8, 8);
		cooking.eatingPaint.customBrush.SetPixels(Enumerable.Repeat(Color.white, 64).ToArray());
		// Wire makes thingsToOff hidden, like every GameObject field; it is shown here so the
		// cooking test can check that the final step hides it.
		Wire(cooking).thingsToOff.SetActive(true);
		cooking.uncookedCheese.alpha = cooking.pizzaCookedDough.alpha = 0;
		// The fire tween loops and is running at the start; the cooking test expects it disabled
		// when baking ends.
		cooking.fire.style = UITweener.Style.Loop;
		cooking.fire.enabled = true;
		// MainMenu is the starting state; the topping screen is wired inside this call, after its
		// categories were set above.
		Scene.Navigation(GameState.MainMenu, Scene.Panel<BasePanel>(GameState.MainMenu), Scene.Panel<BasePanel>(GameState.WatchVideoPopup, true),
			shapes, dough, mould, sauce, Wire(topping), cooking);
	}

	/// <summary>
	/// Builds one shelf item under the dough screen, named after its step type, with a rotation
	/// tween and three position tweens. Every behaviour on it is disabled first; the step component
	/// is added and wired after that loop, so it stays enabled. The whole item is then hidden until
	/// the dough screen shows it.
	/// </summary>
	static GameObject ShelfItem(DoughMakingScript dough, Type step)
	{
		GameObject item = Scene.Child(dough, step.Name, typeof(BoxCollider), typeof(UIDragObject), typeof(ToolController3), typeof(TweenRotation),
			typeof(TweenPosition), typeof(TweenPosition), typeof(TweenPosition));
		foreach (Behaviour b in item.GetComponents<Behaviour>()) b.enabled = false;
		Wire((Component)item.AddComponent(step));
		item.SetActive(false);
		return item;
	}

	// Fills every unset public field as the scene did: objects that the code shows start hidden,
	// each component sits on a child of its own (widgets with the scale tween the screens play),
	// and tweens wait to be played.
	static T Wire<T>(T owner) where T : Component
	{
		// DeclaredOnly limits this to fields declared on the owner's own type, so inherited public
		// fields are left alone. A field that already holds a value is never replaced, and when
		// Make returns null the field stays null.
		foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			if (field.GetValue(owner) == null) field.SetValue(owner, Make(owner, field.Name, field.FieldType));
		return owner;
	}

	/// <summary>
	/// Produces a value for a field of the given type, named after the field. An array gets two
	/// elements, named name0 and name1, each made recursively, and a GameObject becomes a hidden
	/// child. A component type becomes a new child carrying that component, with a TweenScale added
	/// for widgets and every tween disabled; any other type yields null.
	/// </summary>
	static object Make(Component owner, string name, Type type)
	{
		if (type.IsArray)
		{
			Array items = Array.CreateInstance(type.GetElementType(), 2);
			for (int i = 0; i < 2; i++) items.SetValue(Make(owner, name + i, type.GetElementType()), i);
			return items;
		}
		if (type == typeof(GameObject))
		{
			GameObject go = Scene.Child(owner, name);
			go.SetActive(false);
			return go;
		}
		// Strings, materials, structs and other non-component types stop here, so Wire leaves
		// those fields unset.
		if (!typeof(Component).IsAssignableFrom(type)) return null;
		GameObject child = Scene.Child(owner, name, type);
		if (typeof(UIWidget).IsAssignableFrom(type)) child.AddComponent<TweenScale>();
		// This runs after the TweenScale is added, so that tween starts disabled too.
		foreach (UITweener tween in child.GetComponents<UITweener>()) tween.enabled = false;
		return child.GetComponent(type);
	}

	/// <summary>
	/// Opens a screen as the game does, through PushPanel, then advances the host one step before
	/// the test looks the panel up.
	/// </summary>
	static void Show(GameState state)
	{
		GameNavigationController.Instance.PushPanel(state);
		EngineHost.Step();
	}

	/// <summary>
	/// Steps the host until done returns true or most seconds of game time pass, and returns the
	/// time waited. A condition that never holds returns about most, which fails the InRange checks
	/// that use it.
	/// </summary>
	static float Until(Func<bool> done, float most = 20f)
	{
		float start = Time.time;
		while (!done() && Time.time - start < most) EngineHost.Step();
		return Time.time - start;
	}

	[Fact]
	public void ShapeChoiceStoresTheNumberAndOpensTheDough()
	{
		Show(GameState.SelectionScreen3);
		var screen = Scene.Shown<SelectionScreenPanel3>();
		// Shapes 0 and 1 start with no visible lock, while shapes 2 and 3 show one.
		Assert.Equal(new[] { false, false, true, true }, screen.shapes.Select(s => s.transform.GetChild(0).gameObject.activeSelf));

		// Choosing the locked shape opens the unlock popup with the shape's label and texture, and
		// PopMenu closes it before the next choice.
		screen.OnCharacterSelection(screen.shapes[2]);
		Assert.Contains("Panel shown: WatchVideoPopup", EngineHost.Log);
		Assert.Equal("Shape", InAppPurchases.Instance.itemToUnlockText);
		Assert.Same(Resources.Load<Texture>("Shapes/2"), InAppPurchases.Instance.itemToUnlockTexture);
		GameNavigationController.Instance.PopMenu();

		screen.OnCharacterSelection(screen.shapes[1]);
		Assert.Equal(1, game.characterNumber);
		Assert.False(screen.nextPrevious[0].activeSelf);
		// The dough screen appears about 1.5 seconds after the choice, not at once.
		Assert.InRange(Until(() => EngineHost.Log.Contains("Panel shown: DoughMaking")), 1.45f, 1.55f);
	}

	[Fact]
	public void EachIngredientPoursInTurnAndTheWhiskShowsNext()
	{
		Show(GameState.DoughMaking);
		var screen = Scene.Shown<DoughMakingScript>();
		Collider bowl = screen.transform.Find("bowl").GetComponent<Collider>();
		// Each round checks that only item i is out and that its drag starts disabled. It waits
		// 1.05 s for the drag and tool controller to turn on, then drops the item on the bowl. It
		// checks the particle child 1.5 s later and waits until the item hides.
		for (int i = 0; i < 6; i++)
		{
			GameObject item = screen.shelfItems[i];
			Assert.Equal(i, Array.FindIndex(screen.shelfItems, s => s.activeSelf));
			Assert.False(item.GetComponent<UIDragObject>().enabled);
			EngineHost.Run(1.05f);
			Assert.True(item.GetComponent<UIDragObject>().enabled && item.GetComponent<ToolController3>().enabled);
			// Delivers the bowl's collider through SendMessage as a trigger contact.
			item.SendMessage("OnTriggerEnter", bowl);
			EngineHost.Run(1.5f);
			Assert.True(item.transform.Find("particle").gameObject.activeSelf);
			Until(() => !item.activeSelf);
		}
		// After the sixth item the whisk shows and no shelf item remains out.
		Assert.True(screen.whisk.activeSelf);
		Assert.DoesNotContain(screen.shelfItems, s => s.activeSelf);

		screen.whisk.SendMessage("OnPress", true);
		// Pressing the whisk brings the next button about ten seconds later.
		Assert.InRange(Until(() => screen.nextButton.activeSelf), 9.5f, 10.5f);
		screen.nextButtonClick();
		Assert.Contains("Panel shown: MouldFilling", EngineHost.Log);
	}

	[Fact]
	public void AShelfItemDroppedElsewhereDoesNotPour()
	{
		Show(GameState.DoughMaking);
		var screen = Scene.Shown<DoughMakingScript>();
		EngineHost.Run(1.05f);
		// The table collider has no tag, so it does not count as the bowl.
		screen.shelfItems[0].SendMessage("OnTriggerEnter", new GameObject("table", typeof(BoxCollider)).GetComponent<Collider>());
		EngineHost.Run(10f);
		// Ten seconds later the first item is still out with its collider on, and the second item
		// never appeared.
		Assert.True(screen.shelfItems[0].activeSelf && screen.shelfItems[0].GetComponent<BoxCollider>().enabled);
		Assert.False(screen.shelfItems[1].activeSelf);
	}

	[Fact]
	public void TheSpatulaPaintsTheBaseWhileHeldAndItsTweenEndShowsNext()
	{
		// With characterNumber 1 the base is expected at 652 by 552, matching the paint object's
		// scale.
		game.characterNumber = 1;
		Show(GameState.MouldFilling);
		var screen = Scene.Shown<MouldFilingPanel>();
		var spatula = Scene.Shown<ApplySpectula>();
		Assert.Equal(new Vector3(652, 552, 1), new Vector3(screen.BaseTex.width, screen.BaseTex.height, 1));
		Assert.Equal(new Vector3(652, 552, 1), screen.mobilePaintObj.transform.localScale);
		Assert.Equal("dough", screen.pizzaDough.mainTexture.name);
		var canvas = (Texture2D)screen.BaseTex.mainTexture;

		// The pointer at the centre of the 1280 by 720 screen is down, yet nothing is painted
		// before the spatula is pressed.
		EngineHost.SetPointer(new Vector3(640, 360, 0), true);
		EngineHost.Step();
		Assert.Equal(0f, canvas.GetPixel(50, 50).a);
		spatula.SendMessage("OnPress", true);
		EngineHost.Run(0.25f);
		// The pointer a quarter of the base's width left of its centre paints a quarter of the canvas in.
		EngineHost.SetPointer(new Vector3(640 - 652 / 4, 360, 0), true);
		EngineHost.Run(0.25f);
		// Columns 50 and 25 along the stroke are both painted white.
		Assert.Equal(Color.white, canvas.GetPixel(50, 50));
		Assert.Equal(Color.white, canvas.GetPixel(25, 50));

		spatula.SendMessage("OnPress", false);
		// Releasing the spatula freezes the flour tween, so its factor half a second later still
		// equals this value.
		float paused = spatula.flour.tweenFactor;
		EngineHost.SetPointer(new Vector3(640 + 652 / 4, 360, 0), true);
		EngineHost.Run(0.5f);
		Assert.Equal(paused, spatula.flour.tweenFactor);
		// Moving right while released leaves column 75 unpainted, and the gesture stays visible
		// with next still hidden.
		Assert.Equal(0f, canvas.GetPixel(75, 50).a);
		Assert.True(spatula.gesture.activeSelf && !spatula.nextButton.activeSelf);

		spatula.SendMessage("OnPress", true);
		// One more second of pressing finishes the flour tween, and its spectulaDone callback
		// shows next.
		EngineHost.Run(1f);
		Assert.True(spatula.nextButton.activeSelf);
		spatula.SendMessage("OnPress", false);
		Assert.False(spatula.gesture.activeSelf);
		screen.OnNextButton();
		Assert.Contains("Panel shown: SauceScreen", EngineHost.Log);
		// Another round with the same shape: the mould arrives unpainted.
		Show(GameState.MouldFilling);
		Assert.Equal(0f, ((Texture2D)Scene.Shown<MouldFilingPanel>().BaseTex.mainTexture).GetPixel(50, 50).a);
	}

	/// <summary>
	/// Opens the cheese panel and grates over a board tagged CheeseGrater. A contact before
	/// pressing adds no cheese. After the press, each 0.02 s step sends another contact until the
	/// grater hides.
	/// </summary>
	static void Grate(SauceScreen screen)
	{
		screen.OnCheeseButton();
		var grater = Scene.Shown<AddCheese>();
		var board = new GameObject("board", typeof(BoxCollider)) { tag = "CheeseGrater" }.GetComponent<Collider>();
		grater.SendMessage("OnTriggerStay", board);
		Assert.Equal(0f, screen.pizzacheese.alpha);
		grater.SendMessage("OnPress", true);
		int steps = 0;
		// The 300-step cap ends the loop even if the grater never hides, and the range check then
		// fails.
		for (; grater.gameObject.activeInHierarchy && steps < 300; steps++)
		{
			grater.SendMessage("OnTriggerStay", board);
			EngineHost.Step(0.02f);
		}
		// 195 to 205 steps of 0.02 s mean that grating takes about 3.9 to 4.1 seconds.
		Assert.InRange(steps, 195, 205);
	}

	[Fact]
	public void SauceAndCheeseBothComeBeforeNext()
	{
		game.characterNumber = 1;
		Show(GameState.SauceScreen);
		var screen = Scene.Shown<SauceScreen>();
		// Two presses step the sauce to "1"; a single press on a fresh screen gives "0", as
		// CheeseFirstWaitsForASauce shows.
		screen.OnSauceButton();
		screen.OnSauceButton();
		Assert.Equal("1", game.sauceName);
		// Sauce textures are loaded from SauceItems/<characterNumber>/<sauce>.
		Assert.Same(Resources.Load<Texture>("SauceItems/1/1"), screen.pizzaSauce.mainTexture);
		Assert.False(screen.nextButton.activeSelf);
		Grate(screen);
		// With both sauce and cheese on, next shows and the cheese button is disabled.
		Assert.True(screen.nextButton.activeSelf && !screen.cheeseButton.enabled);
		screen.OnNextButtonClicked();
		Assert.Contains("Panel shown: ToppingScreen", EngineHost.Log);
	}

	[Fact]
	public void CheeseFirstWaitsForASauce()
	{
		Show(GameState.SauceScreen);
		var screen = Scene.Shown<SauceScreen>();
		Grate(screen);
		// Cheese alone does not bring the next button.
		Assert.False(screen.nextButton.activeSelf);
		screen.OnSauceButton();
		Assert.Equal("0", game.sauceName);
		Assert.True(screen.nextButton.activeSelf);
	}

	[Fact]
	public void UnlockedToppingsShowAndLockedOnesOpenThePopup()
	{
		game.characterNumber = 1;
		Show(GameState.ToppingScreen);
		var screen = Scene.Shown<ToppingScreen>();
		// The first four categories start unlocked and the last three locked.
		Assert.Equal(new[] { false, false, false, false, true, true, true }, screen.categories.Select(c => c.transform.GetChild(0).gameObject.activeSelf));
		screen.OnCapsicumButton();
		// Each further press steps a topping's choice, so capsicum, pressed twice, ends at "1",
		// and the others, pressed once, end at "0".
		screen.OnCapsicumButton();
		screen.OnTomatoButton();
		screen.OnMushroomsButton();
		screen.OnOlivesButton();
		Assert.Equal(new[] { "1", "0", "0", "0" }, new[] { game.capsicumName, game.tomatoName, game.mushroomsName, game.olivesName });
		// Topping textures are loaded from Topping/<characterNumber>/<folder>/<choice>, and the
		// folder is spelled "Mashrooms".
		Assert.Same(Resources.Load<Texture>("Topping/1/Mashrooms/0"), screen.mushroom.mainTexture);

		// Corn, pineapple and meat sit in locked categories, so each press opens the popup and
		// sets nothing. The log then holds three popup entries, and all three names stay null.
		screen.OnCornButton();
		Assert.Equal("Corns", InAppPurchases.Instance.itemToUnlockText);
		Assert.Same(Resources.Load<Texture>("Topping/1/corn/0"), InAppPurchases.Instance.itemToUnlockTexture);
		screen.OnPineapleButton();
		screen.OnMeatButton();
		Assert.Equal("Meat", InAppPurchases.Instance.itemToUnlockText);
		Assert.Equal(3, EngineHost.Log.Count(l => l == "Panel shown: WatchVideoPopup"));
		Assert.Null(game.cornName ?? game.pineapleName ?? game.meatName);

		// Unlocking category "4" and broadcasting UpdateUIChanges hides its lock at once, and corn
		// can then be chosen.
		game.categoriesList["4"].isLocked = false;
		NGUITools.Broadcast("UpdateUIChanges");
		Assert.False(screen.categories[4].transform.GetChild(0).gameObject.activeSelf);
		screen.OnCornButton();
		Assert.Equal("0", game.cornName);
	}

	[Fact]
	public void ThePizzaBakesForTenSecondsAndIsEatenAway()
	{
		game.characterNumber = 1;
		game.sauceName = "2";
		game.capsicumName = "3";
		Show(GameState.CookingScreen);
		var screen = Scene.Shown<CookingPanel>();
		// The cooking screen loads the chosen capsicum and sauce textures for character 1; meat
		// was never chosen, so its texture stays null.
		Assert.Same(Resources.Load<Texture>("Topping/1/capsicum/3"), screen.capsicum.mainTexture);
		Assert.Same(Resources.Load<Texture>("SauceItems/1/2"), screen.pizzaSauce.mainTexture);
		Assert.Null(screen.meat.mainTexture);
		Assert.Equal(new Vector3(14, 63, 0), screen.cheese.transform.localPosition);

		EngineHost.SetPointer(new Vector3(640, 360, 0), true);
		// Baking ends about ten seconds in: next shows, the raw cheese and dough have faded out,
		// their cooked forms have faded in, and the fire tween stops.
		Assert.InRange(Until(() => screen.nextButton.activeSelf), 9.9f, 10.1f);
		Assert.True(screen.cheese.alpha <= 0 && screen.uncookedCheese.alpha >= 1 && screen.pizzaDough.alpha <= 0 && screen.pizzaCookedDough.alpha >= 1);
		Assert.False(screen.fire.enabled);

		screen.NextButtonClicked();
		// 2.1 s after next, the eating canvas matches the screen size, the spot under the pointer
		// at the centre is eaten away to alpha 0, and a far pixel is still intact.
		EngineHost.Run(2.1f);
		var canvas = (Texture2D)screen.eatingPaint.GetComponent<Renderer>().material.mainTexture;
		Assert.Equal(new[] { 1280, 720 }, new[] { canvas.width, canvas.height });
		Assert.Equal(0f, canvas.GetPixel(640, 360).a);
		Assert.Equal(1f, canvas.GetPixel(100, 100).a);
		Assert.True(screen.finalScreenPanel.activeSelf && !screen.thingsToOff.activeSelf);

		screen.HomeButtonClicked();
		EngineHost.Step();
		Assert.Equal(GameState.MainMenu, Scene.Shown<BasePanel>().state);
	}
}
