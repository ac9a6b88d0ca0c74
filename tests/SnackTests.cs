/*
 * Drives the snack-making flow and the barbecue screen that feeds it, in a world built anew for
 * each test. The constructor creates the unlock popup, a hidden BBQMaking object outside
 * navigation, and a SnackMaking panel. That panel has five choice views, seven step elements and a
 * MarshMallowSnack tool on step element 3, and the constructor then opens GameSelection. Tests set
 * PlayerPrefs or the tool's mode flags first, open the snack screen with ShowSnack, reach the tool
 * with ToolStep, and feed it contacts through Touch and Stay while the host steps time.
 */
using UnityEngine;
using Xunit;
using GameState = GameNavigationController.GameState;

public class SnackTests
{
	/// <summary>
	/// The scene's SoundManager; the tests watch its looping source for the fire and tool sounds.
	/// </summary>
	SoundManager sound;
	BBQMaking bbq;
	/// <summary>
	/// The step-3 tool as built here; tests change its flags before ShowSnack, and ToolStep returns
	/// the same component from the shown panel.
	/// </summary>
	MarshMallowSnack tool;

	public SnackTests()
	{
		Scene.NewWorld();
		sound = Scene.Managers();
		WatchVideoPopup popup = Scene.Panel<WatchVideoPopup>(GameState.WatchVideoPopup, true);
		popup.itemToUnlockTexture = Tex(popup, "Item");
		popup.itemToUnloclText = Scene.Child(popup, "Name").AddComponent<UILabel>();

		// The barbecue has no state: the scene shows it by itself.
		bbq = Off(Scene.Root.transform, "BBQMaking").AddComponent<BBQMaking>();
		bbq.marshTex = Tex(bbq, "Marsh", typeof(TweenScale));
		bbq.marshRoastedTex = Tex(bbq, "Roasted");
		bbq.marshmallowsInGrid = new GameObject[5];
		// Marshmallows are named "1" to "5", one above their index, so the item at index 1 loads
		// "Grid/2" and selects the name "2".
		for (int i = 0; i < 5; i++)
			bbq.marshmallowsInGrid[i] = Item(bbq, (i + 1).ToString());
		bbq.bbqView = Scene.Child(bbq, "View", typeof(TweenPosition));
		bbq.bbqView.GetComponent<TweenPosition>().to = new Vector3(0, -300, 0);
		bbq.holder = Scene.Child(bbq, "Holder", typeof(BoxCollider), typeof(TweenRotation)).transform;
		// The holder's collider and rotation start off, and finishing tool 0 turns both on.
		bbq.holder.GetComponent<BoxCollider>().enabled = bbq.holder.GetComponent<TweenRotation>().enabled = false;
		bbq.screnItems = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			bbq.screnItems[i] = Scene.Child(bbq, "Tool" + i, typeof(BoxCollider), typeof(Tool));
			bbq.screnItems[i].GetComponent<Tool>().targetTag = "Target" + i;
			// Each tool looks for its own tag, Target0 to Target2, and only tool 0 starts enabled.
			bbq.screnItems[i].GetComponent<Tool>().enabled = bbq.screnItems[i].GetComponent<BoxCollider>().enabled = i == 0;
		}
		bbq.nextBtn = Off(bbq, "Next");
		bbq.fireBBqClip = Resources.Load<AudioClip>("Sounds/fire");

		SnackMaking s = Scene.Panel<SnackMaking>(GameState.SnackMaking);
		// Views in index order: in Grid(s, v, i), v 0 is biscuit, 1 chocolate, 2 ice cream, 3
		// choco topping and 4 add-on.
		string[] views = { "BiscuitView", "ChocolateView", "IceCreamView", "ChocoToppingView", "AdonView" };
		s.views = new GameObject[5];
		for (int v = 0; v < 5; v++)
		{
			s.views[v] = Off(s, views[v]);
			// Each view's first child is its Grid, holding items "0" to "2".
			GameObject grid = Scene.Child(s.views[v], "Grid");
			for (int i = 0; i < 3; i++)
				Item(grid.transform, i.ToString());
		}
		s.viewsBg = Off(s, "ViewsBg");
		s.Biscuit = Tex(s, "Biscuit", typeof(TweenScale));
		s.Biscuit2 = Tex(s, "Biscuit2", typeof(TweenPosition));
		s.Biscuit2.gameObject.SetActive(false);
		s.chocolateSolid = Tex(s, "ChocolateSolid", typeof(TweenScale));
		s.chocolateMelted = Tex(s, "ChocolateMelted");
		s.marshmallowSolid = Tex(s, "MarshmallowSolid");
		s.marshmallowMelted = Tex(s, "MarshmallowMelted");
		s.marshmallowSticked = Tex(s, "MarshmallowSticked");
		s.iceCream = Tex(s, "IceCream", typeof(TweenScale));
		s.chocoTopping = Tex(s, "ChocoTopping", typeof(TweenScale));
		s.addOn = Tex(s, "AddOn", typeof(TweenScale));
		s.stepElements = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			// Step elements start grey with their colliders off, and only steps 0 and 2 start with
			// their hint shown.
			UITexture step = Tex(s, "Step" + i, typeof(BoxCollider), typeof(TweenScale));
			step.color = Color.gray;
			step.GetComponent<BoxCollider>().enabled = false;
			Scene.Child(step, "Hint", typeof(TweenPosition)).SetActive(i == 0 || i == 2);
			s.stepElements[i] = step.gameObject;
		}
		// Step element 2 starts hidden, and reaching the tool step shows it.
		s.stepElements[2].SetActive(false);
		// The tool of step 4, dragged; its tween's end hands it back to the player, as the scene wired it.
		tool = s.stepElements[3].AddComponent<MarshMallowSnack>();
		tool.gameObject.AddComponent<UIDragObject>();
		tool.gameObject.AddComponent<ToolController>();
		TweenPosition move = tool.gameObject.AddComponent<TweenPosition>();
		move.enabled = false;
		// When the position tween ends it calls startController, which hands the tool back to the
		// player after a tweened move.
		move.onFinished.Add(new EventDelegate(tool, "startController"));
		// The tool carries the Cookie tag, which is also the tag the tests' contacts use.
		tool.tag = "Cookie";
		tool.effectedObjects = new[] { Tex(s, "Drip").gameObject };
		// The drip starts invisible; the default tool fades it in, while the fading test starts it
		// at 1.
		tool.effectedObjects[0].GetComponent<UITexture>().alpha = 0;
		tool.progressBar = Tex(s, "Bar").gameObject;
		tool.progressBar.SetActive(false);
		tool.loopingParticle = Off(s, "Smoke");
		tool.gesture = Scene.Child(s, "Hand");
		tool.loopingClip = Resources.Load<AudioClip>("Sounds/melt");
		s.biscuitGesture = Scene.Child(s, "BiscuitGesture");
		s.objsTobeOn = new[] { Off(s, "Frame") };
		s.objsTobeOff = new[] { Scene.Child(s, "Table") };
		s.buttons = Scene.Child(s, "Buttons");
		s.logos = Off(s, "Logos");
		// The popup offers Games/2 for the locked Mall and Games/3 for the locked Salon.
		s.games = new[] { Resources.Load<Texture2D>("Games/1"), Resources.Load<Texture2D>("Games/2"), Resources.Load<Texture2D>("Games/3") };
		s.gameLock = Off(s, "GameLock");
		s.nextButon = Off(s, "NextButton");

		Scene.Navigation(GameState.MainMenu, Scene.Panel<BasePanel>(GameState.MainMenu), Scene.Panel<BasePanel>(GameState.GameSelection), s, popup);
		GameNavigationController.Instance.PushPanel(GameState.GameSelection);
	}

	/// <summary>
	/// Makes a child with the given extra components plus a UITexture.
	/// </summary>
	static UITexture Tex(Component parent, string name, params System.Type[] more)
	{
		return Scene.Child(parent, name, more).AddComponent<UITexture>();
	}

	static GameObject Off(Component parent, string name)
	{
		GameObject go = Scene.Child(parent, name);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// A grid item is a texture named and loaded after its name, with a Lock child as its first
	/// child.
	/// </summary>
	static GameObject Item(Component parent, string name)
	{
		UITexture item = Tex(parent, name);
		item.mainTexture = Resources.Load<Texture>("Grid/" + name);
		Scene.Child(item, "Lock");
		return item.gameObject;
	}

	/// <summary>
	/// views[view]'s first child is its Grid, and this returns the item at the given index in it.
	/// </summary>
	static GameObject Grid(SnackMaking shown, int view, int item)
	{
		return shown.views[view].transform.GetChild(0).GetChild(item).gameObject;
	}

	/// <summary>
	/// True when the first child is active: for a grid item that is its lock, and for a step
	/// element its hint.
	/// </summary>
	static bool Shows(GameObject go)
	{
		return go.transform.GetChild(0).gameObject.activeSelf;
	}

	static void Touch(Object receiver, string message, string tag)
	{
		// The contact is a new object with a BoxCollider, named and tagged as given; the receiver
		// may be a GameObject or any component on one.
		GameObject other = new GameObject(tag, typeof(BoxCollider));
		other.tag = tag;
		(receiver as GameObject ?? ((Component)receiver).gameObject).SendMessage(message, other.GetComponent<Collider>());
	}

	// The tool stays on its target for a number of physics steps, each after a frame of this length.
	static void Stay(MarshMallowSnack t, int steps, float frame = 0)
	{
		// Stops as soon as the tool hides, so a tool that has finished gets no more contacts;
		// otherwise each step advances the host by frame seconds and then sends one stay.
		for (int i = 0; i < steps && t.gameObject.activeSelf; i++)
		{
			EngineHost.Step(frame);
			Touch(t, "OnTriggerStay", "Cookie");
		}
	}

	/// <summary>
	/// Opens SnackMaking over GameSelection and steps once, so that Scene.Shown finds it.
	/// </summary>
	SnackMaking ShowSnack()
	{
		GameNavigationController.Instance.PushPanel(GameState.SnackMaking);
		EngineHost.Step();
		return Scene.Shown<SnackMaking>();
	}

	// Biscuit, chocolate and the press bring the screen to the tool of step 4.
	MarshMallowSnack ToolStep(SnackMaking shown)
	{
		// Picks biscuit 1 and chocolate 1, presses, and steps once; the tool on step element 3 is
		// then enabled.
		shown.onBiscuitSelect(Grid(shown, 0, 1));
		shown.onChocolateSelect(Grid(shown, 1, 1));
		shown.biscuitPressClicked();
		EngineHost.Step();
		return shown.stepElements[3].GetComponent<MarshMallowSnack>();
	}

	[Fact]
	public void BarbecueRoastsTheChosenMarshmallowStepByStep()
	{
		// With 5_Marshmallow set to "True", the fifth marshmallow shows its lock and the second
		// does not.
		PlayerPrefs.SetString("5_Marshmallow", "True");
		bbq.gameObject.SetActive(true);
		EngineHost.Run(1);
		Assert.False(Shows(bbq.marshmallowsInGrid[1]));
		Assert.True(Shows(bbq.marshmallowsInGrid[4]));

		// Picking the second marshmallow loads its raw and roasted art, plays its scale tween and
		// records "2".
		bbq.onMarshmallowSelect(bbq.marshmallowsInGrid[1]);
		Assert.Equal(Resources.Load("marshmallow/2"), bbq.marshTex.mainTexture);
		Assert.Equal(Resources.Load("roastedmarshmallow/2"), bbq.marshRoastedTex.mainTexture);
		Assert.True(bbq.marshTex.GetComponent<TweenScale>().enabled);
		Assert.Equal("2", GameManager.Instance.bbqName);
		bbq.onMarshmallowSelect(bbq.marshmallowsInGrid[4]);
		Assert.Contains("Panel shown: WatchVideoPopup", EngineHost.Log);
		// The locked fifth marshmallow opens the popup for the "5" entry of
		// marshmallowsDictionary.
		Assert.Same(GameManager.Instance.marshmallowsDictionary["5"], InAppPurchases.Instance.itemToUnlock);
		GameNavigationController.Instance.PopMenu();

		// A tool that is not yet enabled, or a touch of something else, ends nothing.
		Touch(bbq.screnItems[1], "OnTriggerEnter", "Target1");
		Touch(bbq.screnItems[0], "OnTriggerEnter", "Target1");
		// Neither the disabled tool 1 nor tool 0 touching Target1 moves the index.
		Assert.Equal(0, bbq.currentToolIndex);
		Touch(bbq.screnItems[0], "OnTriggerEnter", "Target0");
		Touch(bbq.screnItems[0], "OnTriggerEnter", "Target0");
		// Two touches on Target0 move the index only once.
		Assert.Equal(1, bbq.currentToolIndex);
		Assert.True(bbq.holder.GetComponent<BoxCollider>().enabled && bbq.holder.GetComponent<TweenRotation>().enabled);
		Assert.True(bbq.screnItems[1].GetComponent<Tool>().enabled && bbq.screnItems[1].GetComponent<BoxCollider>().enabled);
		Assert.True(sound.inGameLoopAudioSource.isPlaying && sound.inGameLoopAudioSource.clip == bbq.fireBBqClip);
		EngineHost.Run(1);
		// One second later the view rests at local zero.
		Assert.Equal(Vector3.zero, bbq.bbqView.transform.localPosition);
		Touch(bbq.screnItems[1], "OnTriggerEnter", "Target1");
		// Tool 1 alone does not finish; next appears only after tool 2.
		Assert.False(bbq.nextBtn.activeSelf);
		Touch(bbq.screnItems[2], "OnTriggerEnter", "Target2");
		Assert.True(bbq.nextBtn.activeSelf);

		bbq.next();
		EngineHost.Step();
		Assert.False(sound.inGameLoopAudioSource.isPlaying);
		SnackMaking shown = Scene.Shown<SnackMaking>();
		// The chosen "2" carries over to the snack screen as marshmallowR/2 and marshmallowRM/2.
		Assert.Equal(Resources.Load("marshmallowR/2"), shown.marshmallowSolid.mainTexture);
		Assert.Equal(Resources.Load("marshmallowRM/2"), shown.marshmallowMelted.mainTexture);
	}

	[Fact]
	public void SnackMakerMovesThroughItsStepsToTheEnd()
	{
		// With the 2_Biscuit pref set, biscuit "2" shows its lock, while biscuit 1 and add-on 2
		// show none.
		PlayerPrefs.SetString("2_Biscuit", "True");
		SnackMaking s = ShowSnack();
		Assert.True(Shows(Grid(s, 0, 2)));
		Assert.False(Shows(Grid(s, 0, 1)) || Shows(Grid(s, 4, 2)));
		s.biscuitViewClicked();
		Assert.True(s.viewsBg.activeSelf && s.views[0].activeSelf);
		// Opening the biscuit view hides step 0's hint.
		Assert.False(Shows(s.stepElements[0]));
		s.onBiscuitSelect(Grid(s, 0, 2));
		Assert.Same(GameManager.Instance.biscuitsDictionary["2"], InAppPurchases.Instance.itemToUnlock);
		GameNavigationController.Instance.PopMenu();
		// A choice before its step only swaps the art.
		s.onIceCreamSelect(Grid(s, 2, 1));
		// Neither step 1's nor step 5's hint appears; making the same choice at its own step later
		// shows step 5's.
		Assert.False(Shows(s.stepElements[1]) || Shows(s.stepElements[5]));

		MarshMallowSnack t = ToolStep(s);
		// Biscuit 1 appears on Biscuit2 as Biscuits/1, solid chocolate and marshmallow give way to
		// their melted forms, and the views background closes.
		Assert.Equal(Resources.Load("Biscuits/1"), s.Biscuit2.mainTexture);
		Assert.True(s.chocolateMelted.gameObject.activeSelf && s.marshmallowMelted.gameObject.activeSelf && s.Biscuit2.gameObject.activeSelf);
		Assert.False(s.chocolateSolid.gameObject.activeSelf || s.marshmallowSolid.gameObject.activeSelf || s.viewsBg.activeSelf);
		Assert.True(Shows(s.stepElements[1]) && s.stepElements[2].activeSelf && s.stepElements[3].GetComponent<BoxCollider>().enabled);

		// The default tool fades its objects in while it stays on its target.
		Stay(t, 300);
		// The default tool hides itself when done, and step 4's hint shows.
		Assert.True(!t.gameObject.activeSelf && Shows(s.stepElements[4]));
		s.onIceCreamSelect(Grid(s, 2, 1));
		Assert.True(Shows(s.stepElements[5]));
		s.onChocoTopingSelect(Grid(s, 3, 1));
		Assert.True(Shows(s.stepElements[6]) && s.stepElements[6].GetComponent<BoxCollider>().enabled);
		s.onAddOnSelect(Grid(s, 4, 1));
		Assert.True(s.nextButon.activeSelf);

		s.next();
		Assert.True(s.objsTobeOn[0].activeSelf);
		Assert.False(s.objsTobeOff[0].activeSelf);
		// next swaps the frame in for the table and shows an interstitial.
		Assert.Contains("Interstitial shown", string.Join("\n", EngineHost.Log));
	}

	[Fact]
	public void FinalScreenSharesGoesHomeAndPlaysAgain()
	{
		SnackMaking s = ShowSnack();
		// Sharing hides the buttons and shows the logos; within 0.8 s the buttons are back and the
		// logos hidden.
		s.SharingClicked();
		EngineHost.Step();
		Assert.True(s.logos.activeSelf);
		Assert.False(s.buttons.activeSelf);
		EngineHost.Run(0.8f);
		Assert.True(s.buttons.activeSelf);
		Assert.False(s.logos.activeSelf);
		GameManager.Instance.moreAppsURL = "store://more";
		GameManager.Instance.ShowMoreApps();
		string log = string.Join("\n", EngineHost.Log);
		Assert.Contains("Shared image", log);
		Assert.Contains("OpenURL: store://more", log);

		s.onPlayAgain();
		// With no game locked, play again goes straight to GameSelection.
		Assert.Contains("Panel shown: GameSelection", EngineHost.Log[EngineHost.Log.Count - 1]);

		// With a game still locked, play again offers the first one.
		PlayerPrefs.SetString("2_Mall", "True");
		// Both prefs lock Mall and Salon, so the screen shows gameLock.
		PlayerPrefs.SetString("3_Salon", "True");
		s = ShowSnack();
		Assert.True(s.gameLock.activeSelf);
		// Play again offers the Mall first, with Games/2, and sets onUnlockCharacterClicked.
		s.onPlayAgain();
		EngineHost.Step();
		Assert.Equal("Mall", Scene.Shown<WatchVideoPopup>().itemToUnloclText.text);
		Assert.Same(Resources.Load("Games/2"), InAppPurchases.Instance.itemToUnlockTexture);
		Assert.True(GameManager.Instance.onUnlockCharacterClicked);
		// Once a video unlocked the Mall, play again offers the Salon; with both unlocked it leaves for the selection.
		Scene.Shown<WatchVideoPopup>().OnWatchVideoButtonClicked();
		EngineHost.Step();
		s.onPlayAgain();
		EngineHost.Step();
		Assert.Equal("Salon", Scene.Shown<WatchVideoPopup>().itemToUnloclText.text);
		Assert.Same(Resources.Load("Games/3"), InAppPurchases.Instance.itemToUnlockTexture);
		Scene.Shown<WatchVideoPopup>().OnWatchVideoButtonClicked();
		EngineHost.Step();
		// With both games unlocked, gameLock hides.
		Assert.False(s.gameLock.activeSelf);
		s.onPlayAgain();
		Assert.Contains("Panel shown: GameSelection", EngineHost.Log[EngineHost.Log.Count - 1]);
		s.onHomeClicked();
		Assert.Contains("Panel shown: MainMenu", EngineHost.Log[EngineHost.Log.Count - 1]);
	}

	[Fact]
	public void PluckerEndsItsStepOnTheLastTouch()
	{
		tool.isPlucker = true;
		tool.pluckerCount = 3;
		SnackMaking s = ShowSnack();
		MarshMallowSnack t = ToolStep(s);
		// The Crumb touch does not count, so the tool ends only on the third Cookie touch.
		Touch(t, "OnTriggerEnter", "Crumb");
		Touch(t, "OnTriggerEnter", "Cookie");
		Touch(t, "OnTriggerEnter", "Cookie");
		Assert.True(t.gameObject.activeSelf);
		Assert.False(Shows(s.stepElements[4]));
		Touch(t, "OnTriggerEnter", "Cookie");
		Assert.False(t.gameObject.activeSelf);
		Assert.True(Shows(s.stepElements[4]));
	}

	[Fact]
	public void ToolMovedByItsTweenEndsInPlaceOnce()
	{
		// In tween mode the first contact moves the tool to tweenPos; this test also turns on the
		// end position and the progress bar.
		tool.tweenControl = true;
		tool.tweenPos = new Vector3(40, 50, 0);
		tool.endPosition = tool.isProgressBar = true;
		tool.endPos = new Vector3(7, 8, 0);
		SnackMaking s = ShowSnack();
		MarshMallowSnack t = ToolStep(s);
		Assert.True(t.progressBar.activeSelf);
		Touch(t, "OnTriggerEnter", "Cookie");
		// The first contact takes the tool from the player: drag and controller stay off until the
		// tween ends.
		Assert.False(t.GetComponent<UIDragObject>().enabled || t.GetComponent<ToolController>().enabled);
		EngineHost.Run(0.6f);
		Assert.Equal(new Vector3(40, 50, 0), t.transform.localPosition);
		// The tween's onFinished has called startController.
		Assert.True(t.GetComponent<ToolController>().enabled);
		Touch(t, "OnTriggerStay", "Cookie");
		// One stay fills the bar to 0.005, so 200 equal stays would fill it and Stay's 300 are
		// enough.
		Assert.Equal(0.005f, t.progressBar.GetComponent<UITexture>().fillAmount, 4);

		Stay(t, 300);
		// Unlike the default tool, this one stays visible, parked at endPos with drag off and the
		// bar hidden; step 4's hint shows and step 5's does not.
		Assert.True(t.gameObject.activeSelf && Shows(s.stepElements[4]));
		Assert.False(Shows(s.stepElements[5]) || t.GetComponent<UIDragObject>().enabled || t.progressBar.activeSelf);
		Assert.Equal(new Vector3(7, 8, 0), t.transform.localPosition);
	}

	[Fact]
	public void FadingToolClearsItsObjectsAndReactsToPress()
	{
		tool.turnToFade = tool.isGesture = tool.isLoopingParticle = tool.isChangeTexture = true;
		tool.newTexture = Resources.Load<Texture2D>("Tools/wet");
		tool.effectedObjects[0].GetComponent<UITexture>().alpha = 1;
		SnackMaking s = ShowSnack();
		MarshMallowSnack t = ToolStep(s);
		Assert.True(t.gesture.activeSelf);
		// Pressing hides the hand, starts the particle and the loop sound, and swaps in
		// newTexture; releasing stops the particle and the sound.
		t.onClick();
		Assert.False(t.gesture.activeSelf);
		Assert.True(t.loopingParticle.activeSelf && sound.inGameLoopAudioSource.isPlaying);
		Assert.Equal(tool.newTexture, t.GetComponent<UITexture>().mainTexture);
		t.onRelease();
		Assert.False(t.loopingParticle.activeSelf || sound.inGameLoopAudioSource.isPlaying);
		Stay(t, 300);
		// In this mode staying fades the effected object out instead of in.
		Assert.True(t.effectedObjects[0].GetComponent<UITexture>().alpha <= 0);
		Assert.True(Shows(s.stepElements[4]));
	}

	[Fact]
	public void DropperCountsDownItsTimeOnTarget()
	{
		tool.isDroper = tool.isProgressBar = true;
		tool.droperTime = 1f;
		SnackMaking s = ShowSnack();
		MarshMallowSnack t = ToolStep(s);
		// 12 stays of 0.05 s make 0.6 s on target against a droperTime of 1, so the bar reads 0.6.
		Stay(t, 12, 0.05f);
		Assert.Equal(0.6f, t.progressBar.GetComponent<UITexture>().fillAmount, 3);
		Touch(t, "OnTriggerExit", "Cookie");
		// After the tool leaves its target, a second away does not finish it, and the tool is
		// still active.
		EngineHost.Run(1);
		Assert.True(t.gameObject.activeSelf);
		// 8 more stays add 0.4 s, which brings the total to 1.0, so the dropper ends and hides its
		// bar.
		Stay(t, 8, 0.05f);
		Assert.False(t.gameObject.activeSelf || t.progressBar.activeSelf);
		Assert.True(Shows(s.stepElements[4]));
	}
}
