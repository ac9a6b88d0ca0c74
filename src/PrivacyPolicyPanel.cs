/*
 * Shows the privacy policy; its OK button plays a click and pops this panel, returning to the
 * panel beneath it.
 */
using UnityEngine;

public class PrivacyPolicyPanel : BasePanel {

	// Use this for initialization
	void Start () {
	
	}
	
	

	public void OnOkButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
	}
}
