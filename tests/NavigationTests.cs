/*
 * Checks the stack rules of GameNavigationController: popups keep the panel beneath visible, full
 * panels replace it, each arrival runs Start again, and PopMenuToState unwinds several levels at
 * once.
 */
using UnityEngine;
using Xunit;
using GameState = GameNavigationController.GameState;

/// <summary>A panel that counts its arrivals, as the screens whose Start sets them up.</summary>
public class CountingPanel : BasePanel
{
	/// <summary>
	/// Static, so it outlives a single test; the test constructor resets it.
	/// </summary>
	public static int starts;
	void Start() { starts++; }
}

public class NavigationTests
{
	public NavigationTests()
	{
		Scene.NewWorld();
		Scene.Managers();
		CountingPanel.starts = 0;
		Scene.Navigation(GameState.MainMenu, Scene.Panel<BasePanel>(GameState.MainMenu),
			Scene.Panel<CountingPanel>(GameState.GameSelection), Scene.Panel<BasePanel>(GameState.FoodSelection),
			Scene.Panel<BasePanel>(GameState.WatchVideoPopup, true));
	}

	static BasePanel Top() { return Scene.Shown<BasePanel>(); }

	/// <summary>
	/// Counts every BasePanel in the world, so a popup and the panel left under it both count.
	/// </summary>
	static int ShownCount() { return Object.FindObjectsOfType<BasePanel>().Length; }

	[Fact]
	public void PopupKeepsThePanelUnderItAndPopReturnsToIt()
	{
		GameNavigationController.Instance.PushPanel(GameState.GameSelection);
		GameNavigationController.Instance.PushPanel(GameState.WatchVideoPopup);
		EngineHost.Step();
		Assert.Equal(2, ShownCount());
		GameNavigationController.Instance.PopMenu();
		EngineHost.Step();
		Assert.Equal(1, ShownCount());
		Assert.Equal(GameState.GameSelection, Top().state);
	}

	[Fact]
	public void FullPanelReplacesTheOneUnderItAndStartsOnEachArrival()
	{
		GameNavigationController.Instance.PushPanel(GameState.GameSelection);
		EngineHost.Step();
		Assert.Equal(1, ShownCount());
		Assert.Equal(GameState.GameSelection, Top().state);
		GameNavigationController.Instance.PushPanel(GameState.FoodSelection);
		GameNavigationController.Instance.PushPanel(GameState.GameSelection);
		EngineHost.Step();
		// The first step counted one arrival; the second push of GameSelection counts again, for
		// 2, even though one step handled both later pushes.
		Assert.Equal(2, CountingPanel.starts);
	}

	[Fact]
	public void PopMenuToStatePopsDownToThatState()
	{
		GameNavigationController.Instance.PushPanel(GameState.GameSelection);
		GameNavigationController.Instance.PushPanel(GameState.FoodSelection);
		GameNavigationController.Instance.PushPanel(GameState.WatchVideoPopup);
		GameNavigationController.Instance.PopMenuToState(GameState.MainMenu);
		EngineHost.Step();
		Assert.Equal(1, ShownCount());
		Assert.Equal(GameState.MainMenu, Top().state);
	}
}
