/*
 * Drives the shampoo bottle. Pressing plays a sound, shows the progress bar and hides the hint.
 * Entering a "ShampuDummy" trigger while pressed tilts the bottle and starts the head tween, the
 * particles and the dummy's fade-in. Leaving the trigger undoes those. While the bottle is pressed
 * inside the trigger, the bar rises every physics step. When the dummy's tweened alpha passes
 * 0.99, the bottle is locked and sent home, and the brush tools are enabled.
 */
using UnityEngine;

public class ApplyShampu : MonoBehaviour
{
	bool pressed;
	public GameObject guesture;
	public GameObject progressBar;
	public UIProgressBar progressFill;
	public ParticleEmitter shampuParticles;
	 bool rotationcheck;
	  public GameObject shampuHead;
	  	public UITexture[] tableToolsColor;
	public GameObject[] brushObjects;
Vector2 initialPos;
	// Use this for initialization
	void Start ()
	{
		rotationcheck = false;
		shampuParticles.emit = false;
		// This home position is the target of the return tween once the bottle finishes.
		initialPos = new Vector2(transform.position.x,transform.position.y);
	}

	void OnPress (bool isPressed)
	{
		if (isPressed) {
			SoundManager.Instance.PlayCreamApplySound();
			progressBar.SetActive (true);
			guesture.SetActive (false);
			pressed = true;
		} else {
			SoundManager.Instance.StopInGameLoop();
			pressed = false;
		}
	}
	void OnTriggerStay (Collider other)
	{
		  
		if (other.gameObject.tag == "ShampuDummy" && pressed) {
			// At 0.004 per step, the bar would need 250 steps to fill.
			progressFill.value += 0.004f;
			// Completion is decided by the TweenAlpha's progress, not by progressFill, so the bar
			// may read less than full.
			if (other.GetComponent<TweenAlpha> ().alpha > 0.99f) {
			
				GetComponent<ToolController4> ().enabled = false;
				GetComponent<BoxCollider> ().enabled = false;
				GetComponent<UIDragObject> ().enabled = false;
				TweenPosition.Begin (gameObject, 0.5f, initialPos, true);
				GetComponent<TweenRotation> ().PlayReverse ();

				shampuHead.GetComponent<TweenPosition> ().enabled = false;
				progressFill.value = 0f;
 				// Icons 0 and 1 are greyed and index 2, the next tool, is highlighted.
 				tableToolsColor[0].color = Color.gray;
tableToolsColor[1].color = Color.gray;

tableToolsColor[2].color = Color.white;

				brushObjects[0].GetComponent<BoxCollider>().enabled = true;


brushObjects[1].SetActive (true);
				shampuParticles.emit = false;
				SoundManager.Instance.StopInGameLoop();
				EmitShineParticles.Instance.EmitTheParticles();
	
			}
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "ShampuDummy" && pressed) {
			GetComponent<TweenRotation> ().PlayForward ();
			shampuHead.GetComponent<TweenPosition> ().PlayForward ();
			shampuParticles.emit = true;
			other.GetComponent<TweenAlpha> ().PlayForward ();
		}
	
	}

	void OnTriggerExit (Collider other)
	{
		 
		if (other.gameObject.tag == "ShampuDummy") {
			GetComponent<TweenRotation> ().PlayReverse ();
			shampuHead.GetComponent<TweenPosition> ().enabled = false;
			shampuParticles.emit = false;
			// Disabling the TweenAlpha freezes the fade at its current alpha until the next enter
			// plays it forward again.
			other.GetComponent<TweenAlpha> ().enabled = false;
		}

	}

	public void ActiveSpongue()
	{
		shampuParticles.emit = false;
		GetComponent<ToolController4>().enabled = true;
		shampuHead.GetComponent<TweenPosition>().enabled  = false;


	}
}
