using UnityEngine;

namespace ixbeZa
{
	// CustomBrushDialog: sits on the brushes panel's function button
	public class CustomBrushDialog : MonoBehaviour
	{
		public GameObject modalBackground; // the dialog's modal background

		// shows the modal background when hidden, hides it when shown
		public void ToggleModalBackground()
		{
			modalBackground.SetActive( !modalBackground.activeSelf );
		}
	}
}
