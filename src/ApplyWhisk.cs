/*
 * The first press starts the whisk animation, the sound and a repeating StopWhisking call every
 * 0.01 s. Each call cross-fades the flour mixture into finalMixture by 0.001. isProgressBar keeps
 * later presses from starting this again, so releasing does not stop the mixing.
 */
using UnityEngine;

public class ApplyWhisk : MonoBehaviour
{
	public GameObject gesture;
	bool pressed;
	bool isProgressBar;
	bool whiskDone;
	public UITexture flourWithWater;
	public UITexture finalMixture;

	// Use this for initialization
	void Start ()
	{
		whiskDone = false;
	}

	void OnPress( bool press)
	{
		if (press) {
			gesture.SetActive (false);
			if (!isProgressBar) {
				GetComponent<Animation> ().Play (); 
				InvokeRepeating ("StopWhisking", 0.01f, 0.01f);
				isProgressBar = true;
				SoundManager.Instance.PlayWhiskingSound();
			}
			pressed = true;
		} else {
			pressed = false;
		}
		
	}
	
	void StopWhisking ()
	{
		flourWithWater.gameObject.GetComponent<UITexture>().alpha -=0.001f;
		finalMixture.gameObject.GetComponent<UITexture>().alpha +=0.001f;
		// From alpha 0, this passes 0.999 after roughly 1000 calls.
		if(finalMixture.gameObject.GetComponent<UITexture>().alpha >0.999f)
		{
			// CancelInvoke with no arguments stops every pending Invoke on this behaviour,
			// including the repeat.
			CancelInvoke();
			whiskDone = true;
			SoundManager.Instance.StopInGameLoop();
EmitShineParticles.Instance.EmitTheParticles();
			SendMessageUpwards("EnableNextItem","Next");
			gameObject.SetActive (false);
		}
	
 	}
}
