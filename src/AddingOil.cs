/*
 * Runs the oil jar step: a one-time hint, a first press that opens the cap, and a drop onto the
 * bowl that locks the jar and tweens it into a pouring pose. Outside calls then drive the pour:
 * OilFalling starts the stream, which Update fills per frame, and ResetOilJar tips the jar back
 * before handing over to the eggs step.
 */
using UnityEngine;

public class AddingOil : MonoBehaviour {

	public GameObject oilInBowl;
	public GameObject bottleCap;
	bool pressed;
	public GameObject oilParticle;
	bool isRotate;
	bool isOilSplashDone;

	bool oilParticleCheck;
	bool gestureShown ;
	bool wasPressed;
	public GameObject guesture;
	
	void Start () {
		isRotate = false;
		pressed = false;
		isOilSplashDone = false;
		oilParticleCheck = false;
		gestureShown = false; 
		wasPressed = false;
	}
	
	public void BowlTweenFinished()
	{
		// wasPressed keeps the hint hidden if the player pressed the jar before the bowl finished
		// arriving.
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
			// Only the first press acts, because pressed is never cleared, so the cap opens once.
			if(pressed == false)
			{
				SoundManager.Instance.PlayButtonPlopSound();
				wasPressed = true;
				guesture.SetActive(false);
				bottleCap.gameObject.GetComponent<TweenPosition>().PlayForward();
				pressed = true;
				Invoke("DeactiveCap", 0.5f);
			}		
		}
		else 
		{}
	}
	
	void Update()
	{
		if(isOilSplashDone == false && oilParticleCheck == true)
		{
			// Adds 0.025 per frame, so from an empty fill it takes about 40 frames to reach 1 and
			// set isOilSplashDone.
			if(oilParticle.GetComponent<UITexture>().fillAmount < 1f)
			{
				oilParticle.GetComponent<UITexture>().fillAmount += 0.025f;
			}
			else
			{
				isOilSplashDone = true;
			}
		}		
	}
	
	void DeactiveCap()
	{
		bottleCap.gameObject.SetActive(false);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "MakingBowl")
		{
			// Collider and drag are switched off first so the jar cannot be dragged or trigger
			// again while it tweens over the bowl.
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			this.gameObject.GetComponent<UIDragObject>().enabled = false;	
			
			Vector3 tweenPos = new Vector3(other.transform.position.x + 0.3f, other.transform.position.y + 0.25f, 0);
            TweenPosition.Begin(this.gameObject, 0.7f, tweenPos, true);
			this.gameObject.GetComponent<TweenRotation>().ResetToBeginning();
			this.gameObject.GetComponent<TweenRotation>().PlayForward();
			
			oilInBowl.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
			oilInBowl.gameObject.GetComponent<TweenPosition>().PlayForward();
			
			oilInBowl.gameObject.GetComponent<TweenScale>().ResetToBeginning();
			oilInBowl.gameObject.GetComponent<TweenScale>().PlayForward();
		}
	}
	
	public void OilFalling()
	{
		// isRotate lets the pour start once, even if this is called repeatedly.
		if(isRotate == false)
		{
			SoundManager.Instance.PlayPouringWaterSound();
			oilParticle.SetActive(true);
			oilParticleCheck = true;
			isRotate = true;
		}		
	}
		
	public void ResetOilJar()
	{
		SoundManager.Instance.StopInGameLoop();
		oilParticle.SetActive(false);
		this.gameObject.GetComponent<TweenRotation>().PlayReverse();
		Invoke("DeActiveOilBowl", 1.0f);
	}
	
	void DeActiveOilBowl()
	{
		EmitShineParticles.Instance.EmitTheParticles();
		// SendMessageUpwards delivers EnableNextItem to this object and its ancestors before the
		// jar deactivates itself.
		SendMessageUpwards("EnableNextItem","Eggs");
		this.gameObject.SetActive(false);
	}
}
