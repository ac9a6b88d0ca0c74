using UnityEngine;

namespace ixbeZa
{
	// Paints on a copy of its renderer's texture: by code (DrawCircle, DrawLine) and, while
	// enabled, where the pointer is held down.
	public class MobilePaint : MonoBehaviour
	{
		public int brushSize = 16; // brush radius in canvas pixels
		public Color paintColor = new Color( 1, 1, 1, 1 );
		public bool textureNeedsUpdate; // pixels are copied to the texture on the next Update

		protected Texture2D canvas;
		protected Color[] pixels;

		// The image set on the material before this is enabled (EatingPanel) becomes the canvas,
		// unless the screen already took it as one.
		void Start()
		{
			if( canvas == null )
				InitializeEverything();
		}

		// Takes a copy of the material's texture as the canvas and shows the copy instead.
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
			if( Input.GetMouseButton( 0 ) )
			{
				Vector2 point = PointerOnCanvas();
				PaintAt( (int)point.x, (int)point.y );
				textureNeedsUpdate = true;
			}

			if( textureNeedsUpdate )
			{
				canvas.SetPixels( pixels );
				canvas.Apply();
				textureNeedsUpdate = false;
			}
		}

		// Screen pixels map to canvas pixels by the screen to canvas ratio.
		protected virtual Vector2 PointerOnCanvas()
		{
			return new Vector2( (int)( Input.mousePosition.x * canvas.width / Screen.width ), (int)( Input.mousePosition.y * canvas.height / Screen.height ) );
		}

		// What a press does at a canvas pixel: paint a circle with the brush.
		protected virtual void PaintAt( int x, int y )
		{
			DrawCircle( x, y );
		}

		// Blends paintColor by its alpha over a disc of radius brushSize, kept inside the canvas.
		public void DrawCircle( int x, int y )
		{
			x = PaintTools.ClampBrushInt( x, brushSize, canvas.width - brushSize );
			y = PaintTools.ClampBrushInt( y, brushSize, canvas.height - brushSize );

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

		// Draws circles along the line, one per pixel step.
		public void DrawLine( Vector2 start, Vector2 end )
		{
			int steps = (int)Mathf.Max( Mathf.Abs( end.x - start.x ), Mathf.Abs( end.y - start.y ) );
			for( int i = 0; i <= steps; i++ )
			{
				Vector2 point = steps == 0 ? start : start + ( end - start ) * ( (float)i / steps );
				DrawCircle( (int)point.x, (int)point.y );
			}
		}
	}
}
