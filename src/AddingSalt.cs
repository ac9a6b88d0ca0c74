/*
 * Runs the salt shaker step with the tool on a child of the dragged object: on bowl contact the
 * parent is locked and moved to placementPositionObject. Timed invokes then tilt it, sprinkle for
 * one second while a second position tween plays, tilt it back, restore its controller, fade it
 * and pass "Next" upward.
 */
using UnityEngine;

public class AddingSalt : MonoBehaviour {
	
	public GameObject gesture;
	bool pressed;
	bool saltDone;
	public GameObject particle;
	public GameObject placementPositionObject;
	
	void Start () {		
		saltDone = false;
	}
		
	public void OnParentPressed()
	{		
		if(saltDone == false)
		{
			gesture.SetActive(false);
		}		
		pressed = true;	
	}
	
	public void OnParentRelease()
	{
		if(saltDone == false)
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
			saltDone = true;
			this.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			this.transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
			this.transform.parent.gameObject.GetComponent<ToolController2>().enabled = false;
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			
			Vector3 tweenPos = new Vector3(placementPositionObject.transform.position.x, placementPositionObject.transform.position.y, 0);
			TweenPosition.Begin(this.transform.parent.gameObject, 0.7f, tweenPos, true);			
			// The 0.7 s delay matches the move tween, so tilting starts when the shaker arrives.
			Invoke("RotateSalt", 0.7f);
		}
	}
	
	void RotateSalt()
	{
		this.transform.parent.gameObject.GetComponent<TweenRotation>().PlayForward();	
		
		Invoke("EmitParticle", 0.7f);
	}
	
	void EmitParticle()
	{
		particle.SetActive(true);		
		
		// Index 1 relies on component order on the parent; with fewer than two TweenPosition
		// components this throws IndexOutOfRangeException.
		this.transform.parent.gameObject.GetComponents<TweenPosition>()[1].PlayForward();
		
		SoundManager.Instance.PlaySaltSound();
		
		Invoke("ResetFlourRotation", 1.0f);
	}
	
	void ResetFlourRotation()
	{		
		SoundManager.Instance.StopInGameLoop();		
		particle.SetActive(false);		
		// Disabling, rather than reversing, the second tween stops it where it is.
		this.transform.parent.gameObject.GetComponents<TweenPosition>()[1].enabled = false;
		this.transform.parent.gameObject.GetComponent<TweenRotation>().PlayReverse();
		Invoke("RePosition", 0.7f);
	}
	
	void RePosition()
	{
		this.transform.parent.gameObject.GetComponent<ToolController2>().enabled = true;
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
		SendMessageUpwards("EnableNextItem","Next");
		EmitShineParticles.Instance.EmitTheParticles();
	}
}
