/*
 * Popup whose Start clears GameManager's onUnlockCharacterClicked flag; each button plays a click
 * sound and closes the popup with PopMenu, and unlock-everything first calls
 * InAppPurchases.purchaseEverything.
 */
using UnityEngine;

public class TryLaterVideoPopup : BasePanel 
{
	void Start()
	{
		if (GameManager.Instance.onUnlockCharacterClicked)
			GameManager.Instance.onUnlockCharacterClicked = false;
	}

	public void OnUnlockEverythingClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();

		InAppPurchases.Instance.purchaseEverything ();
		GameNavigationController.Instance.PopMenu ();
	}

	public void OnOKButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu ();
	}
}
