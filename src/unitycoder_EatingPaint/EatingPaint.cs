using UnityEngine;

namespace unitycoder_EatingPaint
{
	// Bites a copy of its renderer's texture away to transparent, in the shape of the custom
	// brush, while enabled and the pointer is held down.
	public class EatingPaint : MonoBehaviour
	{
		public Texture2D customBrush; // the current bite shape: its opaque pixels bite

		Texture2D canvas;
		Color[] pixels;
		Color[] brushPixels;
		int brushWidth;
		int brushHeight;

		// Takes a copy of the material's texture as the canvas and shows the copy instead
		// (CookingPanel and FinalPanel2 call it once the texture is set).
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

		// Reads the current custom brush into the bite shape.
		public void ReadCurrentCustomBrush()
		{
			brushWidth = customBrush.width;
			brushHeight = customBrush.height;
			brushPixels = customBrush.GetPixels();
		}

		void Update()
		{
			// Screen pixels map to canvas pixels by the screen to canvas ratio.
			if( Input.GetMouseButton( 0 ) )
			{
				Bite( (int)( Input.mousePosition.x * canvas.width / Screen.width ), (int)( Input.mousePosition.y * canvas.height / Screen.height ) );
				canvas.SetPixels( pixels );
				canvas.Apply();
			}
		}

		// Clears the alpha of the canvas pixels under the brush's opaque pixels, brush centred on x, y.
		void Bite( int x, int y )
		{
			for( int by = 0; by < brushHeight; by++ )
			{
				for( int bx = 0; bx < brushWidth; bx++ )
				{
					int px = x - brushWidth / 2 + bx;
					int py = y - brushHeight / 2 + by;
					if( px < 0 || py < 0 || px >= canvas.width || py >= canvas.height )
						continue;
					if( brushPixels[by * brushWidth + bx].a > 0 )
						pixels[py * canvas.width + px].a = 0;
				}
			}
		}
	}
}
