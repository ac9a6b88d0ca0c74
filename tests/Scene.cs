using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using GameState = GameNavigationController.GameState;

/// <summary>
/// Builds, in a few lines, the parts of the game's scene that a test drives: the managers, the UI root,
/// panel templates registered with the navigation controller, and their child objects.
/// </summary>
static class Scene
{
	public static GameObject Root;

	/// <summary>A fresh world with no saved progress; the video is loaded and nothing is paid.</summary>
	public static void NewWorld()
	{
		EngineHost.Echo = false;
		EngineHost.NewWorld(Path.Combine(Path.GetTempPath(), "GameTests", Guid.NewGuid().ToString("N")));
		RewardBasedVideoAd.SetVideoLoadedForTests(true);
		BillingStore.SetPaidForTests("unlock_everything", false);
		Root = new GameObject("UI Root");
	}

	/// <summary>The managers every screen calls, as the scene holds them.</summary>
	public static SoundManager Managers()
	{
		GameObject sound = new GameObject("SoundManager");
		sound.SetActive(false);
		SoundManager manager = sound.AddComponent<SoundManager>();
		manager.inGameLoopAudioSource = new GameObject("InGameLoop", typeof(AudioSource)).GetComponent<AudioSource>();
		sound.SetActive(true);
		new GameObject("GameManager", typeof(GameManager));
		new GameObject("AdvertisementManager", typeof(AdvertisementManager));
		new GameObject("InAppPurchases", typeof(InAppPurchases));
		new GameObject("Shine", typeof(ParticleEmitter), typeof(EmitShineParticles));
		new GameObject("Celebration", typeof(ParticleEmitter), typeof(EmitCelebrationParticle));
		new GameObject("Selection", typeof(ParticleEmitter), typeof(EmitSlectionParticle));
		return manager;
	}

	/// <summary>An inactive panel template under the UI root, as the scene keeps them.</summary>
	public static T Panel<T>(GameState state, bool popup = false) where T : BasePanel
	{
		GameObject go = new GameObject(state.ToString());
		go.SetActive(false);
		go.transform.parent = Root.transform;
		T panel = go.AddComponent<T>();
		panel.state = state;
		panel.isPopup = popup;
		return panel;
	}

	/// <summary>The navigation controller with these panels; its Start pushes the initial state, whose Start then runs.</summary>
	public static GameNavigationController Navigation(GameState initial, params BasePanel[] panels)
	{
		GameObject go = new GameObject("Navigation");
		go.SetActive(false);
		GameNavigationController navigation = go.AddComponent<GameNavigationController>();
		navigation.panels = panels;
		navigation.initialState = initial;
		go.SetActive(true);
		EngineHost.Step();
		EngineHost.Step();
		return navigation;
	}

	public static GameObject Child(Component parent, string name, params Type[] components)
	{
		return Child(parent.gameObject, name, components);
	}

	public static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>The shown copy of a panel or component type.</summary>
	public static T Shown<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}
}
