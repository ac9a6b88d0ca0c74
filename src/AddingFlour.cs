/*
 * Drives the flour bag. BowlTweenFinished shows a hint gesture once, unless the bag was already
 * pressed. Dropping the bag on a MakingBowl-tagged object moves it beside the bowl, tilts it and
 * starts the flour-in-bowl position and scale tweens. Particles start 0.7 s later, matching the
 * move time. ResetflourBowl stops the emission and tilts the bag back; one second later the bag
 * asks a parent to enable Sugar and hides itself.
 */
using UnityEngine;

public class AddingFlour : MonoBehaviour 
{	
	public GameObject flourInBowl;
	public GameObject guesture;
	bool gestureShown;
	bool wasPressed;
	public ParticleEmitter particle;
	public GameObject flour;
	void Start () 
	{
		gestureShown = false;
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
		if(isPressed==true)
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
		if(other.gameObject.tag == "MakingBowl")
		{
			flour.GetComponent<TweenScale>().PlayForward();
			gameObject.GetComponent<BoxCollider>().enabled = false;
			gameObject.GetComponent<UIDragObject>().enabled = false;
			
			Vector3 pos = new Vector3(other.transform.position.x + 0.2f,other.transform.position.y+0.5f,0);
			TweenPosition.Begin(gameObject,0.7f,pos,true);
			// Resetting first makes the tilt replay from its start even if it has already run
			// once.
			gameObject.GetComponent<TweenRotation>().ResetToBeginning();
			gameObject.GetComponent<TweenRotation>().PlayForward();
			
			flourInBowl.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
			flourInBowl.gameObject.GetComponent<TweenPosition>().PlayForward();
			
			flourInBowl.gameObject.GetComponent<TweenScale>().ResetToBeginning();
			flourInBowl.gameObject.GetComponent<TweenScale>().PlayForward();
			Invoke("ParticleOn",0.7f);
		}
	}
	
	void ParticleOn()
	{
		particle.emit = true;
		flour.GetComponent<TweenScale>().PlayForward();
	}
	
	public void ResetflourBowl()
	{
		flour.GetComponent<TweenScale>().enabled = false;
		particle.emit = false;
		gameObject.GetComponent<TweenRotation>().PlayReverse();
		Invoke("DeActiveFlourBowl",1f);
	}
	void DeActiveFlourBowl()
	{
		EmitShineParticles.Instance.EmitTheParticles();
		SendMessageUpwards("EnableNextItem","Sugar");
		gameObject.SetActive(false);
	}
}
