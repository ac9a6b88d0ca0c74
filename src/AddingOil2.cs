/*
 * Sits on a child of a draggable bottle and runs its pour: while the bottle is held the hint is
 * hidden and the cap fades, and touching the bowl locks the parent, moves it to oilPlacement and
 * tilts it. A chain of timed invokes then fills the stream sprite, grows the oil in the bowl,
 * fades the stream, tilts the bottle back, fades it, and finally deactivates it and passes
 * nextItem upward.
 */
using UnityEngine;

public class AddingOil2 : MonoBehaviour {
	
	public GameObject gesture;
	bool pressed;
	bool toolDone;
	public GameObject particle;
	public GameObject oilPlacement;
	
	public GameObject oilInBowl;
	
	public string nextItem;	
	
	public GameObject cap;
	public GameObject droppingoil;
	
	void Start () {		
		toolDone = false;	
	}
		
	public void OnParentPressed()
	{		
		// Once bowl contact sets toolDone, press and release no longer change the hint.
		if(toolDone == false)
		{
			gesture.SetActive(false);
		}		
		pressed = true;	
		cap.gameObject.GetComponent<TweenAlpha>().PlayForward();
	}
	
	public void OnParentRelease()
	{
		if(toolDone == false)
		{
			gesture.SetActive(true);
		}		
		pressed = false;		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "bowl")
		{
			gesture.SetActive(false);
			toolDone = true;
			// Dragging and ToolController2 are switched off on the parent so the scripted move is
			// not overridden; DeActiveParticle turns ToolController2 back on.
			this.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			this.transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
			this.transform.parent.gameObject.GetComponent<ToolController2>().enabled = false;
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			
			Vector3 tweenPos = new Vector3(oilPlacement.transform.position.x, oilPlacement.transform.position.y, 0);
			
			TweenPosition.Begin(this.transform.parent.gameObject, 0.7f, tweenPos, true);
			
			this.transform.parent.gameObject.GetComponent<TweenRotation>().PlayForward();
			
			droppingoil.gameObject.GetComponent<TweenScale>().PlayForward();
			
			Invoke("EmitParticle", 0.8f);
		}
	}
	
	void EmitParticle()
	{
		particle.SetActive(true);
		
		SoundManager.Instance.PlayPouringSound();
		
		InvokeRepeating("FillOutSprite", 0.001f, 0.001f);
	}
	
	void FillOutSprite()
	{
		// Each call adds 0.03, so from an empty fill the 34th call reaches 1.02 and passes 0.999.
		particle.gameObject.GetComponent<UITexture>().fillAmount += 0.03f;
		if(particle.gameObject.GetComponent<UITexture>().fillAmount > 0.999f)
		{
			// With no arguments this cancels every pending invoke on this component, which here
			// ends the repeating fill.
			CancelInvoke();
			oilInBowl.gameObject.GetComponent<TweenScale>().PlayForward();
			Invoke("FadeOutParticle", 1.0f);
		}
	}
	
	void FadeOutParticle()
	{
		SoundManager.Instance.StopInGameLoop();
		particle.gameObject.GetComponent<TweenAlpha>().PlayForward();
		Invoke("DeActiveParticle", 0.5f);
	}
	
	void DeActiveParticle()
	{
		
		SoundManager.Instance.StopInGameLoop();
		particle.SetActive(false);
		
		this.transform.parent.gameObject.GetComponent<TweenRotation>().PlayReverse();
		this.transform.parent.gameObject.GetComponent<ToolController2>().enabled = true;
		droppingoil.gameObject.GetComponent<TweenScale>().PlayReverse();
		Invoke("FadeOutBottle",0.7f);
	}
	
	void FadeOutBottle()
	{
		this.transform.parent.gameObject.GetComponent<TweenAlpha>().PlayForward();
		Invoke("DeActiveBottle", 0.5f);
	}
	
	void DeActiveBottle()
	{
		this.transform.parent.gameObject.SetActive(false);
		SendMessageUpwards("EnableNextItem",nextItem);
		EmitShineParticles.Instance.EmitTheParticles();
	}
}
