/*
 * Runs the water step. After one second the jug becomes draggable with a hint gesture, and
 * dropping it on a DoughMakingBowl-tagged object starts a timed Invoke chain. The jug moves over
 * the bowl, tilts and briefly plays the water sprite animation. It then fades the bowl items and
 * the flour-after-water layer and pours with particles and sound while the water sprite's fill
 * drains. Finally it tilts back, slides 2 units right and asks a parent to enable the Whisk item.
 */
using UnityEngine;

public class AddWater : MonoBehaviour
{
	
	
	public GameObject gesture;	
	bool pressed;
	bool waterDone;
	public GameObject particle;
	public UI2DSprite water;
	public Sprite waterLastLayer;
	
	public TweenAlpha[] bowlItems;
	public TweenAlpha FlourAfterWater;
	
	void Start ()
	{
		waterDone = false;
		Invoke("ActiveToolController",1);
	}
	void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			if(!waterDone)
			{
				gesture.SetActive(false);
			}
			pressed=true;				
		}
		
		else
		{
			if(!waterDone)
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
			// Marks the water step as done, so OnPress no longer shows the gesture again.
			waterDone = true;
			gameObject.GetComponent<BoxCollider>().enabled = false;
			gameObject.GetComponent<UIDragObject>().enabled = false;
			gameObject.GetComponent<ToolController3>().enabled = false;
			Vector3 pos = new Vector3(other.transform.position.x+0.6f,other.transform.position.y+0.4f,0);
			TweenPosition.Begin(gameObject,0.7f,pos,true);
			Invoke("Rotateflour",0.7f);
			
		}
	}
	
	void Rotateflour()
	{
		gameObject.GetComponent<TweenRotation>().PlayForward();
		water.gameObject.GetComponent<UI2DSpriteAnimation>().enabled = true;
		// The sprite animation runs for only 0.4 s of the 0.7 s tilt before StopWaterAnimation
		// turns it off.
		Invoke("StopWaterAnimation",0.4f);
		Invoke("EmitParticle",0.7f);
		
		
	}
	void StopWaterAnimation()
	{
		water.gameObject.GetComponent<UI2DSpriteAnimation>().enabled = false;
	}
	
	void EmitParticle()
	{		
		for(int i=0;i<bowlItems.Length;i++)
		{
			bowlItems[i].PlayForward();
		}
		FlourAfterWater.PlayForward();
		particle.SetActive(true);
		SoundManager.Instance.PlayPouringSound();
		InvokeRepeating("FillOutWater",0.01f,0.01f);
		Invoke("ResetFlourRotation",2);
	}
	
	void FillOutWater()
	{
		// Each call lowers the fill by 0.02, so from a full 1 it takes 50 calls to reach zero; the
		// repeat keeps going until ResetFlourRotation cancels it.
		water.fillAmount = water.fillAmount - 0.02f;
	}
	
	void ResetFlourRotation()
	{
		// With no arguments this cancels every pending Invoke on this component, which ends the
		// FillOutWater repeat; RePosition is scheduled after the cancel, so it still runs.
		CancelInvoke();
		SoundManager.Instance.StopInGameLoop();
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
		SendMessageUpwards("EnableNextItem","Whisk");		
	}
	
	void ActiveToolController()
	{
		gameObject.GetComponent<ToolController3>().enabled = true;
		gameObject.GetComponent<UIDragObject>().enabled = true;
		gesture.SetActive(true);
	}
}
