// Stand-in for the platform share sheet: logs the image it is given.
using UnityEngine;

public static class NativeShare
{
	public static void Share (Texture2D image)
	{
		Debug.Log ("Shared image " + image.width + "x" + image.height);
	}
}
