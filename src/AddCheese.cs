/*
 * Sprinkles cheese on a pizza while the player holds this object over a grater. Pressing starts
 * the shake tweens, particles and sound and hides the hint. Releasing stops them and shows the
 * hint again until the cheese is finished. While pressed over the grater, the cheese layer fades
 * in each physics step; once it is opaque, the game is told and the parent is hidden.
 */
using UnityEngine;

public class AddCheese : MonoBehaviour {
	public GameObject gesture;
	bool pressed;
	bool cheeseDone;
	public UITexture cheeseOnPizza;
	public ParticleEmitter cheeseParticle;
	void Start () {
		cheeseDone = false;
	}
	void OnPress( bool press )
	{
		if( press )
		{
			GetComponent<TweenPosition>().enabled = true;
			GetComponent<TweenScale>().enabled = true;
			cheeseParticle.emit = true;
			if(!cheeseDone)
			{
			gesture.SetActive(false);
			}
			gesture.SetActive(false);
			SoundManager.Instance.PlayCheeseSound();
			pressed = true;
		}
		else
		{
			cheeseParticle.emit = false;
			GetComponent<TweenPosition>().enabled = false;
			GetComponent<TweenScale>().enabled = false;
			if(!cheeseDone)
			{
				gesture.SetActive(true);
			}
			SoundManager.Instance.StopInGameLoop();
			pressed = false;
		}
	}

	void OnTriggerStay( Collider other )
	{	
		// The pressed flag from OnPress gates this, so overlap alone adds no cheese.
		if(other.gameObject.tag == "CheeseGrater"  && pressed)
		{ 
			// Adds 0.005 per physics step, so raising the layer from alpha 0 to 1 takes about 200
			// steps of held overlap.
			cheeseOnPizza.gameObject.GetComponent<UITexture>().alpha += 0.005f; 
			if(cheeseOnPizza.gameObject.GetComponent<UITexture>().alpha > 1)
			{
				cheeseDone = true;
				SoundManager.Instance.StopInGameLoop();
				EmitShineParticles.Instance.EmitTheParticles();
				SendMessageUpwards("CheeseConfirmation");
				// Deactivating the parent ends further trigger calls, so the completion steps
				// above run once.
				transform.parent.gameObject.SetActive(false);
			}
		}
	}
	 
}
