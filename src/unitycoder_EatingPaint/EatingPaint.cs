using UnityEngine;

namespace unitycoder_EatingPaint
{
	// Bites a copy of its renderer's texture away to transparent, in the shape of the custom
	// brush, while enabled and the pointer is held down on its quad (CookingPanel and FinalPanel2
	// call InitializeEverything once the texture is set).
	public class EatingPaint : ixbeZa3.MobilePaint3
	{
		public Texture2D customBrush; // the current bite shape: its opaque pixels bite

		Color[] brushPixels;
		int brushWidth;
		int brushHeight;

		// Reads the current custom brush into the bite shape.
		public void ReadCurrentCustomBrush()
		{
			brushWidth = customBrush.width;
			brushHeight = customBrush.height;
			brushPixels = customBrush.GetPixels();
		}

		// Clears the alpha of the canvas pixels under the brush's opaque pixels, brush centred on x, y.
		protected override void PaintAt( int x, int y )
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
