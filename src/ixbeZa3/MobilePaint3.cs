using UnityEngine;

namespace ixbeZa3
{
	// Paints on a copy of its renderer's texture while enabled and the pointer is held down
	// (ApplySpectula enables it only while the spatula is held).
	public class MobilePaint3 : MonoBehaviour
	{
		public int brushSize = 16; // brush radius in canvas pixels
		public Color paintColor = new Color( 1, 1, 1, 1 );

		Texture2D canvas;
		Color[] pixels;

		// Takes a copy of the material's texture as the canvas and shows the copy instead
		// (MouldFilingPanel calls it once the material is set).
		public void InitializeEverything()
		{
			Material material = GetComponent<Renderer>().material;
			Texture2D source = (Texture2D)material.mainTexture;
			canvas = new Texture2D( source.width, source.height );
			pixels = source.GetPixels();
			canvas.SetPixels( pixels );
			canvas.Apply();
			material.mainTexture = canvas;
		}

		void Update()
		{
			// The canvas covers this object's quad (its scale in UI pixels, the UI centred on the
			// screen, as setscale sizes it to the base), so the pixel under the pointer is painted.
			if( Input.GetMouseButton( 0 ) )
			{
				Vector3 onQuad = Input.mousePosition - new Vector3( Screen.width / 2f, Screen.height / 2f, 0 ) - transform.position;
				DrawCircle( (int)( ( onQuad.x / transform.lossyScale.x + 0.5f ) * canvas.width ), (int)( ( onQuad.y / transform.lossyScale.y + 0.5f ) * canvas.height ) );
				canvas.SetPixels( pixels );
				canvas.Apply();
			}
		}

		// Blends paintColor by its alpha over a disc of radius brushSize, kept inside the canvas.
		void DrawCircle( int x, int y )
		{
			x = ixbeZa.PaintTools.ClampBrushInt( x, brushSize, canvas.width - brushSize );
			y = ixbeZa.PaintTools.ClampBrushInt( y, brushSize, canvas.height - brushSize );

			for( int py = y - brushSize; py <= y + brushSize; py++ )
			{
				for( int px = x - brushSize; px <= x + brushSize; px++ )
				{
					// Pixels off the canvas are skipped, for a brush wider than the canvas.
					if( px < 0 || py < 0 || px >= canvas.width || py >= canvas.height )
						continue;
					if( ( px - x ) * ( px - x ) + ( py - y ) * ( py - y ) > brushSize * brushSize )
						continue;
					int i = py * canvas.width + px;
					pixels[i] = Color.Lerp( pixels[i], paintColor, paintColor.a );
				}
			}
		}
	}
}
