/*
 * Pressing the spatula enables the MobilePaint3 painter, plays its sound and starts the flour
 * scale tween; releasing turns these off. spectulaDone shows the next button and sets MoludDone so
 * the gesture hint stays hidden.
 */
using UnityEngine;
using ixbeZa3;

public class ApplySpectula : MonoBehaviour
{
	public GameObject gesture;
	bool pressed;
	bool MoludDone ; 
	public MobilePaint3 mobilePaintobj;
	public TweenScale flour;
	public GameObject nextButton;

	void Start ()
	{
		// Painting is active only between a press and its release.
		mobilePaintobj.enabled = false;
	}

	
	 
	void OnPress (bool isPressed)
	{
		
		if (isPressed) {
		   if(!MoludDone)
			gesture.SetActive(false);
			mobilePaintobj.enabled = true;
			SoundManager.Instance.PlaySpectulaSound();
			flour.PlayForward();
			pressed = true;
		} else {
			SoundManager.Instance.StopInGameLoop();
			if(!MoludDone)
			gesture.SetActive(true);
			flour.enabled =false;
			pressed = false;
			mobilePaintobj.enabled = false;
		}

	}

	public void spectulaDone()
	{
		nextButton.SetActive(true);
		gesture.SetActive(false);
		MoludDone = true;
	}

}
