/*
 * Runs the sugar jar step: a one-time hint, hidden on any press, and a drop onto the bowl that
 * locks the jar, tweens it above the bowl, animates the sugar in the bowl and 0.7 s later starts
 * the legacy particle emitter. ResetSugarJar, called from outside, stops emission, tips the jar
 * back and one second later hands over to the oil step.
 */
using UnityEngine;

public class AddingSugar : MonoBehaviour {
	
	public GameObject sugarInBowl;
	bool gestureShown ;
	
	public GameObject guesture;
	
	public ParticleEmitter particle;
	bool wasPressed;
	
	void Start () {
		gestureShown = false;
		// Emission stays off until the jar lands, so no particles show while dragging.
		particle.emit = false;
		wasPressed = false;
	}
	
	public void BowlTweenFinished()
	{
		if(!gestureShown && !wasPressed)
		{
			guesture.SetActive(true);
			gestureShown = true; 
		}
	}
	
	void OnPress(bool isPressed)
	{
		if (isPressed) 
		{
			wasPressed = true;
			guesture.SetActive(false);
		}	
		else 
		{
			
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "MakingBowl")
		{
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			this.gameObject.GetComponent<UIDragObject>().enabled = false;	
			
			// The jar is placed 0.1 right of and 0.5 above the bowl's center in world units, with
			// z forced to 0.
			Vector3 tweenPos = new Vector3(other.transform.position.x + 0.1f, other.transform.position.y + 0.5f, 0);
            TweenPosition.Begin(this.gameObject, 0.7f, tweenPos, true);
			this.gameObject.GetComponent<TweenRotation>().ResetToBeginning();
			this.gameObject.GetComponent<TweenRotation>().PlayForward();
			
			sugarInBowl.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
			sugarInBowl.gameObject.GetComponent<TweenPosition>().PlayForward();
			
			sugarInBowl.gameObject.GetComponent<TweenScale>().ResetToBeginning();
			sugarInBowl.gameObject.GetComponent<TweenScale>().PlayForward();
			
			Invoke("ParticleOn", 0.7f);
		}
	}
	
	void ParticleOn()
	{
		particle.emit = true;
	}
	
	public void ResetSugarJar()
	{				
		particle.emit = false;
		this.gameObject.GetComponent<TweenRotation>().PlayReverse();		
		Invoke("DeActiveSugarBowl", 1.0f);
	}
	
	void DeActiveSugarBowl()
	{
		EmitShineParticles.Instance.EmitTheParticles();
		SendMessageUpwards("EnableNextItem","Oil");
		this.gameObject.SetActive(false);
	}
}
