/*
 * Pours olive oil into the dough bowl, then enables Water as the next ingredient. The drop on
 * DoughMakingBowl, the lock-out and the Invoke chain follow the same pattern as the other
 * ingredient items. The oil texture's fill grows while the bottle tilts and shrinks while it tilts
 * back. Repeating FillOil and FillOilInverse calls drive that fill, and every pending call is
 * cancelled at fixed points. That cancelling is why each CancelInvoke comes before the next Invoke
 * is scheduled.
 */
using UnityEngine;

public class AddOliveOil : MonoBehaviour {

	public GameObject gesture;
	bool pressed;
	/// <summary>
	/// Once true, pressing and releasing no longer toggle the hint.
	/// </summary>
	bool oilDone;
	public GameObject particle;
	public TweenScale saltInBowl;
	/// <summary>
	/// Its fillAmount is animated to show oil leaving the bottle and coming back.
	/// </summary>
	public UITexture oil;
	// Use this for initialization
	void Start () {
		oilDone = false;
		Invoke("ActiveToolController",1);

	}

	void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			if(!oilDone)
			{
				gesture.SetActive(false);
			}
			pressed = true;
		}
		else
		{
			if(!oilDone)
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
			oilDone = true;
			gameObject.GetComponent<BoxCollider>().enabled = false;
			gameObject.GetComponent<UIDragObject>().enabled = false;
			gameObject.GetComponent<ToolController3>().enabled = false;
			// Parks the bottle 0.6 right and 0.4 above the bowl's centre, at z 0.
			Vector3 v3 = new Vector3(other.transform.position.x + 0.6f, other.transform.position.y +0.4f,0); 
			TweenPosition.Begin(gameObject,0.7f,v3,true);

			Invoke("Rotateflour",0.7f);
		}
	}
	
	void Rotateflour()
	{
		gameObject.GetComponent<TweenRotation>().PlayForward();
		// Adds 0.02 fill every 0.01 seconds for the 0.7 seconds until EmitParticle cancels it.
		InvokeRepeating("FillOil",0.01f,0.01f);
		Invoke("EmitParticle",0.7f);
	}

	void FillOil()
	{
		oil.fillAmount += 0.02f;
	}

	void EmitParticle()
	{
		particle.SetActive(true);
		SoundManager.Instance.PlayPouringSound();
		saltInBowl.PlayForward();
		// CancelInvoke with no arguments cancels every pending Invoke on this behaviour, FillOil
		// included. The next step must therefore be scheduled after it, not before.
		CancelInvoke();
		Invoke("ResetFlourRotation",2);
	}
	
	void ResetFlourRotation()
	{
		particle.SetActive(false);
		SoundManager.Instance.StopInGameLoop();
		gameObject.GetComponent<TweenRotation>().PlayReverse();
		// Drains 0.01 fill per call, half the filling rate, for the 0.7 seconds until RePosition
		// cancels it.
		InvokeRepeating("FillOilInverse",0.01f,0.01f);
		Invoke("RePosition",0.7f);
	}
	
	void FillOilInverse()
	{
		oil.fillAmount -= 0.01f;
	}
	void RePosition()
	{
		// Stops FillOilInverse; SendFlourBack is scheduled afterwards so it survives the cancel.
		CancelInvoke();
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
		SendMessageUpwards("EnableNextItem","Water");}
	void ActiveToolController()
	{
		gameObject.GetComponent<ToolController3>().enabled = true;
		gameObject.GetComponent<UIDragObject>().enabled = true;
		gesture.SetActive(true);
	}
}
