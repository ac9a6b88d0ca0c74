// Stand-in for the share sheet: captures the screen and hands it to the platform share stand-in.
using System.Collections;
using UnityEngine;

public class NativeShareTest : Singleton<NativeShareTest>
{
	public void OnShare ()
	{
		StartCoroutine (CaptureAndShare ());
	}

	// The screen is read once the frame is drawn.
	private IEnumerator CaptureAndShare ()
	{
		yield return new WaitForEndOfFrame ();
		Texture2D screenshot = new Texture2D (Screen.width, Screen.height, TextureFormat.ARGB32, false);
		screenshot.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		screenshot.Apply ();
		NativeShare.Share (screenshot);
	}
}
