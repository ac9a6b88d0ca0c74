using UnityEngine;

namespace ixbeZa3
{
	// The painter of the mould: paints on a copy of its renderer's texture while enabled and the
	// pointer is held down (ApplySpectula enables it only while the spatula is held;
	// MouldFilingPanel calls InitializeEverything once the material is set).
	public class MobilePaint3 : ixbeZa.MobilePaint
	{
		// The canvas covers this object's quad (its scale in UI pixels, the UI centred on the
		// screen, as setscale sizes it to the base), so the pixel under the pointer is painted.
		protected override Vector2 PointerOnCanvas()
		{
			Vector3 onQuad = Input.mousePosition - new Vector3( Screen.width / 2f, Screen.height / 2f, 0 ) - transform.position;
			return new Vector2( (int)( ( onQuad.x / transform.lossyScale.x + 0.5f ) * canvas.width ), (int)( ( onQuad.y / transform.lossyScale.y + 0.5f ) * canvas.height ) );
		}
	}
}
