/*
 * Shakes salt into the dough bowl and then enables OliveOil as the next ingredient. Dropping the
 * shaker on DoughMakingBowl locks it and moves it next to the bowl. Invoke calls then chain tilt,
 * shake, tilt back, re-enable, slide away and notify. The shake plays the third TweenPosition
 * component for a jiggle alongside particles and sound, then disables it after one second. From
 * the trigger to the notification it takes 0.7+0.7+1+0.7+1+1 = 5.1 seconds.
 */
using UnityEngine;

public class AddSalt : MonoBehaviour {
	public GameObject gesture;
	bool pressed;
	/// <summary>
	/// Once true, pressing and releasing no longer toggle the hint.
	/// </summary>
	bool saltDone;
	public GameObject particle;
	public TweenScale saltInBowl;
	// Use this for initialization
	void Start () {
		saltDone = false;
		Invoke("ActiveToolController",1);
		
	}
	
	void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			if(!saltDone)
			{
				gesture.SetActive(false);
			}
			pressed = true;
		}
		else
		{
			if(!saltDone)
			{
				gesture.SetActive(true);
			}
			pressed = false;
		}
	}
	void OnTriggerEnter( Collider  other )
	{
		if(other.gameObject.tag == "DoughMakingBowl")
		{ 
			gesture.SetActive(false);
			saltDone = true;
			gameObject.GetComponent<BoxCollider>().enabled = false;
			gameObject.GetComponent<UIDragObject>().enabled = false;
			gameObject.GetComponent<ToolController3>().enabled = false;
			// Parks the shaker 0.6 right and 0.7 above the bowl's centre, at z 0.
			Vector3 v3 = new Vector3(other.transform.position.x + 0.6f, other.transform.position.y +0.7f,0); 
			TweenPosition.Begin(gameObject,0.7f,v3,true);
			
			Invoke("Rotateflour",0.7f);
		}
	}
	
	void Rotateflour()
	{
		gameObject.GetComponent<TweenRotation>().PlayForward();
		Invoke("EmitParticle",0.7f);
	}
	void EmitParticle()
	{
		particle.SetActive(true);
		saltInBowl.PlayForward();
		// Index 2 is the third TweenPosition in component order, so the object needs at least
		// three. TweenPosition.Begin in the other steps reuses one of these components.
		gameObject.GetComponents<TweenPosition>()[2].PlayForward();
		SoundManager.Instance.PlaySaltShakingSound();
		Invoke("ResetFlourRotation",1);
	}
	
	void ResetFlourRotation()
	{
		particle.SetActive(false);
		// Disabling stops the jiggle at wherever it is, before the tilt back begins.
		gameObject.GetComponents<TweenPosition>()[2].enabled = false;
		SoundManager.Instance.StopInGameLoop();
		gameObject.GetComponent<TweenRotation>().PlayReverse();
		Invoke("RePosition",0.7f);
	}
	void RePosition()
	{
		gameObject.GetComponent<ToolController3>().enabled = true;
		Invoke("SendFlourBack",1);
	}
	void SendFlourBack()
	{
		Vector3 v3 = new Vector3(transform.position.x + 2, transform.position.y, 0); 
		TweenPosition.Begin(gameObject,1,v3,true);
		Invoke("ActiveNext",1);
	}
	void ActiveNext()
	{
		EmitShineParticles.Instance.EmitTheParticles();
		SendMessageUpwards("EnableNextItem","OliveOil");}
	void ActiveToolController()
	{
		gameObject.GetComponent<ToolController3>().enabled = true;
		gameObject.GetComponent<UIDragObject>().enabled = true;
		gesture.SetActive(true);
	}
}
