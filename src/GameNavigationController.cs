using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the stack of shown panels. The registered panels are inactive templates: every push shows
/// a fresh copy of one, so its Start runs on each arrival.
/// </summary>
public class GameNavigationController : MonoBehaviour
{
	public enum GameState
	{
		MainMenu,
		PrivacyPolicy,
		DailyBonusPopup,
		RateUsPanel,
		Store,
		GameSelection,
		FoodSelection,
		SelectionScene,
		SelectionScene2,
		SelectionScreen3,
		DoughMaking,
		MouldFilling,
		SauceScreen,
		ToppingScreen,
		CookingScreen,
		MakingPanel,
		BakingPanel,
		AddOnPanel,
		EatingPanel,
		JuicePanel,
		CuttingScreen,
		DecorationPanel,
		AddOnsPanel,
		FinalPanel,
		DecorationScreen2,
		FinalScreen2,
		GrillingScreen2,
		SnackMaking,
		DressUp,
		petSpa,
		WatchVideoPopup,
		CongratzPopup,
		StoreCongratzPopup,
		TryLaterVideoPopup
	}

	public static GameNavigationController Instance;

	public BasePanel[] panels;									//registered panels, set in the scene
	public GameState initialState = GameState.MainMenu;		//first panel shown

	private List<BasePanel> shownPanels = new List<BasePanel> ();	//copies shown, top last

	private void Awake ()
	{
		Instance = this;
	}

	private void Start ()
	{
		PushPanel (initialState);
	}

	//show a fresh copy of the panel registered for this state
	public void PushPanel (GameState state)
	{
		BasePanel registered = System.Array.Find (panels, panel => panel.state == state);
		if (registered == null)
		{
			Debug.LogError ("No panel registered for " + state);
			return;
		}

		//a popup shows over the top panel, anything else replaces it
		if (shownPanels.Count > 0 && !registered.isPopup)
			shownPanels [shownPanels.Count - 1].gameObject.SetActive (false);

		GameObject copy = Instantiate (registered.gameObject, registered.transform.parent);
		shownPanels.Add (copy.GetComponent<BasePanel> ());
		copy.SetActive (true);
		Debug.Log ("Panel shown: " + state);
	}

	//close the top panel and show the one below
	public void PopMenu ()
	{
		RemoveTopPanel ();
		ShowTopPanel ();
	}

	//close panels until the one for this state is on top; one that a full panel hid arrives afresh,
	//so play again starts its screen over
	public void PopMenuToState (GameState state)
	{
		while (shownPanels.Count > 1 && shownPanels [shownPanels.Count - 1].state != state)
			RemoveTopPanel ();
		if (shownPanels.Count > 0 && shownPanels [shownPanels.Count - 1].state == state && !shownPanels [shownPanels.Count - 1].gameObject.activeSelf)
		{
			RemoveTopPanel ();
			PushPanel (state);
		}
		else
			ShowTopPanel ();
	}

	private void RemoveTopPanel ()
	{
		if (shownPanels.Count == 0)
			return;
		BasePanel top = shownPanels [shownPanels.Count - 1];
		shownPanels.RemoveAt (shownPanels.Count - 1);
		Destroy (top.gameObject);
		Debug.Log ("Panel closed: " + top.state);
	}

	private void ShowTopPanel ()
	{
		if (shownPanels.Count == 0)
			return;
		BasePanel top = shownPanels [shownPanels.Count - 1];
		if (!top.gameObject.activeSelf)
		{
			top.gameObject.SetActive (true);
			Debug.Log ("Panel shown: " + top.state);
		}
	}
}
