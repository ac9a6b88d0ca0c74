/*
 * Runs the marshmallow-roasting panel: Start shows a banner ad, logs the screen and hides lock
 * overlays on unlocked grid entries. Picking an unlocked marshmallow loads its raw and roasted
 * textures and records it in GameManager; a locked one is handed to InAppPurchases with the
 * watch-video popup. switchToNextItem enables the screen tools in order, then shows the next
 * button, which stops the fire loop and pushes the next panel.
 */
using UnityEngine;

public class BBQMaking : BasePanel
{
	BaseItem itemsToUnlock;
	public static BBQMaking instance;
	public UITexture marshTex;
	public UITexture marshRoastedTex;

	public GameObject[] screnItems ;
	public GameObject bbqView;
	public Transform holder;
	public int currentToolIndex = 0;

	public GameObject nextBtn;
	public GameObject[] marshmallowsInGrid;
	public AudioClip fireBBqClip;
	void OnEnable()
	{
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		AdvertisementManager.Instance.ShowBannerAd ();
		GoogleAnalytics.LogScreenView ("Snack Making Screen");
		UpdateUIChanges ();
	}
	public void UpdateUIChanges()
	{
		// Dictionary keys are matched to grid slots by enumeration order, so the grid needs a slot
		// for each key in that same order; child 0 of a slot acts as its lock overlay.
		int index = 0;
		foreach(string key in GameManager.Instance.marshmallowsDictionary.Keys)
		{
			if(GameManager.Instance.marshmallowsDictionary[key].isLocked == false)
			{
				marshmallowsInGrid [index].transform.GetChild (0).gameObject.SetActive (false);
			}

			index++;
		}
	}

	public void switchToNextItem()
	{
		EmitShineParticles.Instance.EmitTheParticles ();
		currentToolIndex++;

		// The first step also starts the holder's rotation, reverses the BBQ view tween and loops
		// the fire sound; it runs only once because the index only rises.
		if (currentToolIndex == 1) {
			holder.gameObject.GetComponent<BoxCollider> ().enabled = true;
			holder.gameObject.GetComponent<TweenRotation> ().enabled = true;
			bbqView.GetComponent<TweenPosition> ().PlayReverse ();
			SoundManager.Instance.playInGameLoopSound (fireBBqClip);
		}
		// Item 0 is never enabled here: with three items, two calls enable items 1 and 2 and the
		// third call shows the next button.
		if(currentToolIndex < screnItems.Length)
		{
			screnItems [currentToolIndex].GetComponent<Tool> ().enabled = true;
			screnItems [currentToolIndex].GetComponent<BoxCollider> ().enabled = true;
		}
		else
		{
			nextBtn.SetActive (true);
		}
	}

	public void onMarshmallowSelect(GameObject obj)
	{
		// obj.name must be a dictionary key and also the texture file name in both Resources
		// folders.
		itemsToUnlock = GameManager.Instance.marshmallowsDictionary [obj.name];
		SoundManager.Instance.PlayButtonClickSound ();
		if (!itemsToUnlock.isLocked) {
			EmitShineParticles.Instance.EmitTheParticles ();
			string name = obj.name;
			marshTex.gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
			marshTex.gameObject.GetComponent<TweenScale> ().PlayForward ();

			marshTex.mainTexture = Resources.Load ("marshmallow/" + name) as Texture;
			marshRoastedTex.mainTexture = Resources.Load ("roastedmarshmallow/" + name) as Texture;
			GameManager.Instance.bbqName = name;
		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = itemsToUnlock.itemName;

			InAppPurchases.Instance.itemToUnlockTexture = obj.GetComponent<UITexture> ().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopup);
		}
	}

	public void next()
	{
		SoundManager.Instance.StopInGameLoop ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.SnackMaking);
	}
}
