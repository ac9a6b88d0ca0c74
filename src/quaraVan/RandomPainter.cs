using UnityEngine;

namespace quaraVan
{
	// demo script that draws random colors/brushsize/x/y to painter
	public class RandomPainter : MonoBehaviour
	{
		public ixbeZa.MobilePaint mobilePaint; // add paint script here

		// update draws continuously each frame
		void Update()
		{
			// Alpha is random as well, so strokes range from invisible to opaque.
			mobilePaint.paintColor= new Color( Random.value, Random.value, Random.value, Random.value );


			// DRAW CIRCLES -----------------------------------------
			mobilePaint.brushSize = (int) ( Random.value * 64.0f );
			// Coordinates span the full screen in pixels.
			mobilePaint.DrawCircle( (int)( Random.value * Screen.width ), (int)( Random.value * Screen.height ) );


			// DRAW LINES -----------------------------------------
			// set one pixel brushsize
			mobilePaint.brushSize = 1;
			
			// draw random line from random position
			mobilePaint.DrawLine(new Vector2((int)(Random.value * Screen.width), (int)(Random.value * Screen.height)), new Vector2((int)(Random.value * Screen.width), (int)(Random.value * Screen.height)));
			
			// keep updating the texture
			mobilePaint.textureNeedsUpdate = true;
		}
	}
}
