using UnityEngine;

// automatically resizes and positions any GUITexture or GUIText elements
// for any resolution. Allows for much simpler GUI system

namespace quaraVan
{
	public class GUIScaler : MonoBehaviour
	{

		private const float BASE_WIDTH = 800f;
		private const float BASE_HEIGHT = 480f;
		float scaleAdjust = 1.0f; // this could be your iphones screenscaling value

		void Awake()
		{

			// Based on height only. A 1080-pixel screen gives 1080 / 480 = 2.25, whatever its
			// width.
			float scaleFactor = (1f / BASE_HEIGHT) * Screen.height * scaleAdjust;

			// for GUITexture
			if (GetComponent<GUITexture>() != null)
			{

				GUITexture tex = GetComponent<GUITexture>();
				tex.pixelInset = new Rect(tex.pixelInset.x * scaleFactor, tex.pixelInset.y * scaleFactor, tex.pixelInset.width * scaleFactor, tex.pixelInset.height * scaleFactor);

			}
			else if (GetComponent<GUIText>() != null)
			{
				
				// for GUIText
				
				GetComponent<GUIText>().pixelOffset = new Vector2(GetComponent<GUIText>().pixelOffset.x * scaleFactor, GetComponent<GUIText>().pixelOffset.y * scaleFactor);
				GetComponent<GUIText>().fontSize = (int)(GetComponent<GUIText>().fontSize * scaleFactor);
			}

			// Removed after one pass. Running again would scale the already scaled values a second
			// time.
			Destroy(this);

		}


	}
}
