using UnityEngine;

public class StoreCongratzPopup : BasePanel
{
		private void Start ()
		{
				// Shown for 5 seconds, then fades for 1 second and pops itself.
				Invoke ("HidePopup", 5);
		}


		//hide pop up method to be called after 5 seconds
		private void HidePopup ()
		{
				gameObject.GetComponent <TweenAlpha> ().PlayForward ();
				Invoke ("PopPanel", 1);
		}

		//pop panel method to be invoked after 1 second
		private void PopPanel ()
		{
				GameNavigationController.Instance.PopMenu ();
		}
}
