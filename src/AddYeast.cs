/*
 * Runs the yeast step. After one second the item becomes draggable with a hint gesture. Dropping
 * it on a DoughMakingBowl-tagged object turns off dragging and collision and starts a timed Invoke
 * chain. The item moves over the bowl, tilts, shows the particle for 2 s, tilts back, slides 2
 * units right and asks a parent to enable the Salt item.
 */
using UnityEngine;

public class AddYeast : MonoBehaviour
{
	
	
	public GameObject gesture;	
	bool pressed;
	bool yeastDone;
	public GameObject particle;
	
	void Start ()
	{
		yeastDone = false;
		Invoke("ActiveToolController",1);
	}
	
	void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			if(!yeastDone)
			{
				gesture.SetActive(false);
			}
			pressed=true;				
		}
		
		else
		{
			if(!yeastDone)
			{
				gesture.SetActive(true);
			}
			pressed=false;			
		}
	}
	
	/// <summary>
	/// Timeline after the drop: Rotateflour at 0.7 s, EmitParticle at 1.4 s, ResetFlourRotation at
	/// 3.4 s, RePosition at 4.1 s, SendFlourBack at 5.1 s, and the Salt handoff at 6.1 s.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "DoughMakingBowl")
		{
			gesture.SetActive(false);
			yeastDone = true;
			gameObject.GetComponent<BoxCollider>().enabled = false;
			gameObject.GetComponent<UIDragObject>().enabled = false;
			gameObject.GetComponent<ToolController3>().enabled = false;
			Vector3 pos = new Vector3(other.transform.position.x+0.3f,other.transform.position.y+0.5f,0);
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
		Invoke("ResetFlourRotation",2);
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
		Vector3 pos = new Vector3(transform.position.x+2f,transform.position.y,0);		
		TweenPosition.Begin(gameObject,1f,pos,true);		
		Invoke("ActiveNext",1);	
	}
	
	
	void ActiveNext()
	{
		EmitShineParticles.Instance.EmitTheParticles();
		SendMessageUpwards("EnableNextItem","Salt");
	}
	
	void ActiveToolController()
	{
		gameObject.GetComponent<ToolController3>().enabled = true;
		gameObject.GetComponent<UIDragObject>().enabled = true;
		gesture.SetActive(true);
	}
	
}
