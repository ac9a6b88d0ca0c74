using UnityEngine;

namespace ixbeZa
{
	// CloseCustomBrushDialog
	public class CloseCustomBrushDialog : MonoBehaviour
	{
		public GameObject functionButton; // function button on brushes panel

		// close CustomBrushDialog (has to be attached to GUI texture with collider)
		void OnMouseDown()
		{
			// needed for slow devices (they possibly click through the button)
			Invoke( "DelayedToggle", 0.4f );
			GetComponent<GUITexture>().enabled = false; // disable GUI texture while panel is closing
		}

		/// <summary>
		/// Runs 0.4 s after the click. The texture stays disabled until then, so it cannot be
		/// clicked a second time.
		/// </summary>
		void DelayedToggle()
		{
			functionButton.GetComponent<CustomBrushDialog>().ToggleModalBackground();
			GetComponent<GUITexture>().enabled = true; // enable old GUI texture back
		}
	}
}
