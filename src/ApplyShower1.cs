/*
 * A shower variant that rinses only the current pet. The press handlers toggle the particles and
 * sound. While pressed over a "Shampu" trigger, the lather fades by 0.004 and the water drops of
 * the cat (character 0 or 2) or the dog fade in. Below 0.009 alpha it plays shine particles and
 * tells ancestors to animate ears and tail and to enable "Towel". It then hides the bar, resets
 * the particle position and deactivates its parent.
 */
using UnityEngine;

public class ApplyShower1 : MonoBehaviour
{
	public GameObject waterDropsforDog;
	public GameObject waterDropsforCat;
	bool pressed;
	public ParticleEmitter showerParticles;
	Vector3 particleLeft;
	Vector3 particleRight;
	public GameObject guesture ;
	public GameObject progressBar ;
	public bool applyFirstTime;

	Vector3 showerParentPosition;
	Vector3 ParticlePosition;

	// Use this for initialization
	void Start ()
	{
		showerParticles.emit =false;
		applyFirstTime =false;
		progressBar.transform.parent.parent.gameObject.SetActive(true) ;
		ParticlePosition = new Vector3(32f,-132f,0f);

	}

	
	public void showerPressed()
	{
		guesture.SetActive(false);
		showerParticles.emit =true;
		SoundManager.Instance.PlayShowerApplySound();
		pressed = true;
	}
	
	public void showerReleased()
	{ 
		SoundManager.Instance.StopInGameLoop();
		showerParticles.emit =false;
		pressed = false;
	}
	
	void OnTriggerStay (Collider other)
	{
		if(pressed)
		{
		if(other.gameObject.tag =="Shampu" )
		{
			
			progressBar.gameObject.GetComponent<UIProgressBar>().value +=0.004f;
			// From alpha 1, 248 steps of 0.004 pass below 0.009, leaving the bar at about 0.99.
			other.gameObject.GetComponent<UITexture>().alpha -=0.004f;
			if (GameManager.Instance.CharacterNumber == 0 || GameManager.Instance.CharacterNumber == 2) {
				waterDropsforCat.gameObject.GetComponent<UITexture>().alpha +=0.004f;
			} else {
				waterDropsforDog.gameObject.GetComponent<UITexture>().alpha +=0.004f;
			}
			if(other.gameObject.GetComponent<UITexture>().alpha < 0.009f)
			{
				SoundManager.Instance.StopInGameLoop();
 
  EmitShineParticles.Instance.EmitTheParticles();
				if (GameManager.Instance.CharacterNumber == 0 || GameManager.Instance.CharacterNumber == 2) {
					SendMessageUpwards("startCatEars");

					SendMessageUpwards("StartCatTailMovement");
				} else if (GameManager.Instance.CharacterNumber == 1 || GameManager.Instance.CharacterNumber == 3) {
					SendMessageUpwards("DogEarsMovement");

					SendMessageUpwards("DogTailMovement");
				}
				SendMessageUpwards("EnableNextItemFirstScene","Towel");
				// Cleared so that no further stay call adds progress before the parent is
				// deactivated.
				pressed = false;
				progressBar.transform.parent.gameObject.SetActive(false) ;
				// Puts the emitter back at its fixed local offset (32, -132, 0).
				showerParticles.transform.localPosition = ParticlePosition;
				showerParticles.emit =false;
				transform.parent.gameObject.SetActive(false);
			}
		}
	}
}
}
