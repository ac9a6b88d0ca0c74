// The start: plays the engine's part. It builds the scene's managers and the main menu's screens, runs frames,
// taps Play and then the Cafe tile, and prints what the game logs.
using System;
using UnityEngine;
using GameState = GameNavigationController.GameState;

static class Program
{
	static GameObject root;

	/// <summary>
	/// Creates the panel's object inactive and under root before adding the component. This way the
	/// panel's Awake and OnEnable wait until something activates it, and by then state and isPopup
	/// are already set. root must be assigned first, or root.transform throws.
	/// </summary>
	static T Panel<T>(GameState state, bool popup = false) where T : BasePanel
	{
		GameObject go = new GameObject(state.ToString());
		go.SetActive(false);
		go.transform.parent = root.transform;
		T panel = go.AddComponent<T>();
		panel.state = state;
		panel.isPopup = popup;
		return panel;
	}

	/// <summary>
	/// Each tile gets a single child named Lock, which is therefore child 0. Main reads that
	/// child's activeSelf as the tile's locked flag. The tiles are active themselves, so they
	/// appear and vanish with their panel.
	/// </summary>
	static GameObject[] Tiles(BasePanel panel, int count)
	{
		var tiles = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			tiles[i] = new GameObject("Tile" + i);
			tiles[i].transform.parent = panel.transform;
			new GameObject("Lock").transform.parent = tiles[i].transform;
		}
		return tiles;
	}

	static void Main()
	{
		EngineHost.NewWorld();

		// The managers, as the scene holds them.
		GameObject sound = new GameObject("SoundManager");
		// The object stays inactive while the fields are filled. SoundManager's Awake and OnEnable
		// run only on SetActive(true), so they see the clips and the loop source already set.
		sound.SetActive(false);
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.inGameLoopAudioSource = new GameObject("InGameLoop", typeof(AudioSource)).GetComponent<AudioSource>();
		soundManager.isMultipleSounds = true;
		soundManager.menuBGSound = Resources.Load<AudioClip>("Sounds/MenuMusic");
		soundManager.resturanBGSound = Resources.Load<AudioClip>("Sounds/RestaurantMusic");
		sound.SetActive(true);
		// These objects are created active, so each component's Awake runs inside its constructor
		// call. GameManager's catalogues are therefore loaded before any panel exists.
		new GameObject("GameManager", typeof(GameManager));
		new GameObject("AdvertisementManager", typeof(AdvertisementManager));
		new GameObject("InAppPurchases", typeof(InAppPurchases));
		new GameObject("Shine", typeof(ParticleEmitter), typeof(EmitShineParticles));

		// The main menu and the screens it and the game selection open.
		root = new GameObject("UI Root");
		MainMenuPanel menu = Panel<MainMenuPanel>(GameState.MainMenu);
		menu.soundButton = new GameObject("SoundButton", typeof(UITexture)).GetComponent<UITexture>();
		menu.soundButton.transform.parent = menu.transform;
		menu.musicOn = Resources.Load<Texture>("UI/MusicOn");
		menu.musicOff = Resources.Load<Texture>("UI/MusicOff");

		GameSelection games = Panel<GameSelection>(GameState.GameSelection);
		games.gamesInGrid = Tiles(games, 3);
		games.gamesInGridIcons = new[] { Resources.Load<Texture2D>("Games/Mall"), Resources.Load<Texture2D>("Games/Cafe"), Resources.Load<Texture2D>("Games/Salon") };
		games.gestures = Tiles(games, 3);
		// The hints start hidden. The printout after Play reports whether anything has shown them
		// since.
		foreach (GameObject gesture in games.gestures) gesture.SetActive(false);
		games.BgTween = new GameObject("Background", typeof(TweenPosition)).GetComponent<TweenPosition>();

		FoodSelection food = Panel<FoodSelection>(GameState.FoodSelection);
		food.gamesInGrid = Tiles(food, 4);
		food.gamesInGridIcons = new[] { Resources.Load<Texture2D>("Food/CupCake"), Resources.Load<Texture2D>("Food/Steak"), Resources.Load<Texture2D>("Food/Pizza"), Resources.Load<Texture2D>("Food/Drinks") };

		GameObject navigation = new GameObject("Navigation");
		// Stays inactive until the panels array is assigned, for the same reason as the sound
		// object.
		navigation.SetActive(false);
		navigation.AddComponent<GameNavigationController>().panels = new BasePanel[] {
			menu, games, food,
			Panel<PrivacyPolicyPanel>(GameState.PrivacyPolicy), Panel<BasePanel>(GameState.RateUsPanel, true),
		};
		navigation.SetActive(true);

		EngineHost.Run(1f);
		Console.WriteLine("-- tap Play");
		UnityEngine.Object.FindObjectOfType<MainMenuPanel>().OnClickPlay();
		EngineHost.Run(1f);
		// FindObjectOfType returns only objects that are active in the hierarchy. This therefore
		// finds the selection screen only once Play has shown it.
		GameSelection shownGames = UnityEngine.Object.FindObjectOfType<GameSelection>();
		for (int i = 0; i < 3; i++)
			Console.WriteLine("game tile " + i + " locked: " + shownGames.gamesInGrid[i].transform.GetChild(0).gameObject.activeSelf + ", hint: " + shownGames.gestures[i].activeSelf);
		Console.WriteLine("-- tap the Cafe tile");
		shownGames.Resturan();
		EngineHost.Run(2f);
		FoodSelection shownFood = UnityEngine.Object.FindObjectOfType<FoodSelection>();
		string[] foods = { "cupcake", "steak", "pizza", "drinks" };
		for (int i = 0; i < 4; i++)
			Console.WriteLine(foods[i] + " locked: " + shownFood.gamesInGrid[i].transform.GetChild(0).gameObject.activeSelf);
		// Reads the AudioSource on the SoundManager object itself, not the one on InGameLoop.
		Console.WriteLine("music: " + sound.GetComponent<AudioSource>().clip + (sound.GetComponent<AudioSource>().isPlaying ? " (playing)" : ""));
		Application.Quit();
	}
}
