using UnityEngine;

public class TryLaterVideoPopup : BasePanel 
{
	void Start()
	{
		// Clears the character-unlock flag so showing this popup ends that unlock flow.
		if (Singleton<GameManager>.Instance.onUnlockCharacterClicked)
			Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
	}

	public void OnUnlockEverythingClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();

		// The purchase starts before the popup closes; the result is handled elsewhere.
		Singleton<InAppPurchases>.Instance.purchaseEverything ();
		GameNavigationController.Instance.PopMenu ();
	}

	public void OnOKButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu ();
	}
}
