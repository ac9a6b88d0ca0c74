/*
 * Pours flour into the dough bowl as a timed sequence, after which the next ingredient, Sugar, is
 * enabled. Start enables dragging and shows the hint after one second. Dropping onto an object
 * tagged DoughMakingBowl locks the item, moves it beside the bowl and chains Invoke calls. The
 * chain runs rotate, pour, rotate back, re-enable the controller, slide away and notify. From the
 * trigger to the notification it takes 0.7+0.7+4+0.7+1+1 = 8.1 seconds.
 */
using UnityEngine;

public class AddFlour : MonoBehaviour {
	public GameObject gesture;
	bool pressed;
	/// <summary>
	/// Once true, pressing and releasing no longer toggle the hint.
	/// </summary>
	bool flourDone;
	public GameObject particle;
	public TweenScale flourInBowl;
	// Use this for initialization
	void Start () {
		flourDone = false;
		Invoke("ActiveToolController",1);

	}

	void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			if(!flourDone)
			{
				gesture.SetActive(false);
			}
			pressed = true;
		}
		else
		{
			if(!flourDone)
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
			flourDone = true;
			// Collider, drag and controller are turned off so the player cannot move the bag
			// mid-pour and the bowl trigger cannot fire again.
			gameObject.GetComponent<BoxCollider>().enabled = false;
			gameObject.GetComponent<UIDragObject>().enabled = false;
			gameObject.GetComponent<ToolController3>().enabled = false;
			// Parks the bag 0.7 right and 0.5 above the bowl's centre, at z 0.
			Vector3 v3 = new Vector3(other.transform.position.x + 0.7f, other.transform.position.y +0.5f,0); 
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
		flourInBowl.PlayForward();
		// Flour pours for 4 seconds before the bag tilts back.
		Invoke("ResetFlourRotation",4);
	}

	void ResetFlourRotation()
	{
		particle.SetActive(false);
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
		// Slides 2 units right of wherever the bag now is, over 1 second.
		Vector3 v3 = new Vector3(transform.position.x + 2, transform.position.y, 0); 
		TweenPosition.Begin(gameObject,1,v3,true);
		Invoke("ActiveNext",1);
	}
	void ActiveNext()
	{
		EmitShineParticles.Instance.EmitTheParticles();
		SendMessageUpwards("EnableNextItem","Sugar");
	}
	void ActiveToolController()
	{
		gameObject.GetComponent<ToolController3>().enabled = true;
		gameObject.GetComponent<UIDragObject>().enabled = true;
		gesture.SetActive(true);
	}
}
