/*
 * Runs the sugar step. After one second the item becomes draggable and shows a hint gesture.
 * Dropping it on an object tagged DoughMakingBowl starts a timed chain of Invoke calls: the item
 * moves over the bowl and tilts, then the particle, sugar tween and shaking sound play. It then
 * tilts back, slides 2 units right and asks a parent to enable the Yeast item. Each step schedules
 * the next by method name, so renaming a method silently breaks the chain.
 */
using UnityEngine;

public class AddSugar : MonoBehaviour
{
	
	public GameObject gesture;	
	bool pressed;
	bool sugarDone;
	public GameObject particle;
	public TweenScale sugarInBowl;
	
	
	void Start ()
	{
		sugarDone = false;
		Invoke("ActiveToolController",1);
	}
	void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			if(!sugarDone)
			{
				gesture.SetActive(false);
			}
			pressed=true;				
		}
		
		else
		{
			if(!sugarDone)
			{
				gesture.SetActive(true);
			}
			pressed=false;			
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "DoughMakingBowl")
		{
			gesture.SetActive(false);
			sugarDone = true;
			gameObject.GetComponent<BoxCollider>().enabled = false;
			gameObject.GetComponent<UIDragObject>().enabled = false;
			gameObject.GetComponent<ToolController3>().enabled = false;
			Vector3 pos = new Vector3(other.transform.position.x+0.7f,other.transform.position.y+0.8f,0);
			TweenPosition.Begin(gameObject,0.7f,pos,true);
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
		sugarInBowl.PlayForward();
		// Index 2 needs at least three TweenPosition components on this object, in component
		// order; ResetFlourRotation later disables this same one.
		gameObject.GetComponents<TweenPosition>()[2].PlayForward();
		SoundManager.Instance.PlaySaltShakingSound();
		Invoke("ResetFlourRotation",1);
	}
	
	
	void ResetFlourRotation()
	{
		particle.SetActive(false);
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
		Vector3 pos = new Vector3(transform.position.x+2f,transform.position.y,0);		
		TweenPosition.Begin(gameObject,1f,pos,true);		
		Invoke("ActiveNext",1);	
	}
	
	
	void ActiveNext()
	{
		EmitShineParticles.Instance.EmitTheParticles();
		SendMessageUpwards("EnableNextItem","Yeast");		
	}
	
	void ActiveToolController()
	{
		gameObject.GetComponent<ToolController3>().enabled = true;
		gameObject.GetComponent<UIDragObject>().enabled = true;
		gesture.SetActive(true);
	}
	
}
