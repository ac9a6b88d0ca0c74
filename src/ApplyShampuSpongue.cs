/*
 * Runs the sponge lather step. Pressing starts the soap particles and sound, and releasing stops
 * them. While pressed over a "Shampu" trigger, each physics step raises the bar and the lather's
 * alpha by 0.005 and fades the current pet's dirt and water drops. Character numbers 0 and 2 use
 * the cat textures and all others the dog ones. When the lather's alpha exceeds 1, ancestors are
 * told to enable "Shower1" and animate ears and tail, and the bar and sponge are hidden.
 */
using UnityEngine;

public class ApplyShampuSpongue : MonoBehaviour
{
public UITexture dirtforDog;
	public UITexture dirtforCat;
	public	GameObject progressBar;
	public ParticleEmitter soapparticle;
public UITexture WaterDropsForCat;

public UITexture WaterDropsForDog;

	bool pressed;

	public GameObject guesture;
	// Use this for initialization
	void Start()
	{
		soapparticle.emit = false;
		// Shows the bar's grandparent at start; completion hides only the bar's parent.
		progressBar.transform.parent.parent.gameObject.SetActive(true) ;

	}
	
	void OnPress (bool isPressed)
	{
		
		
		if (isPressed) {
	SoundManager.Instance.PlayCreamApplySound();
			soapparticle.emit = true;
	guesture.SetActive (false);
			pressed = true;
    
		} else {
			soapparticle.emit = false;
			SoundManager.Instance.StopInGameLoop();
			
			pressed = false;
		}
	
		
		
	}
	
	void OnTriggerStay (Collider other)
	{
		if (other.gameObject.tag == "Shampu" && pressed) {
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			other.gameObject.GetComponent<UITexture>().alpha +=0.005f;
			if (GameManager.Instance.CharacterNumber == 0 || GameManager.Instance.CharacterNumber == 2) {
				
				 dirtforCat.alpha -=0.005f;
				WaterDropsForCat.alpha -=0.005f;
			} else {
				dirtforDog.alpha -=0.005f;
				
WaterDropsForDog.alpha -=0.005f;
			}
			
			
			if(other.gameObject.GetComponent<UITexture>().alpha > 1f)
			{
		 		SoundManager.Instance.StopInGameLoop();
				SendMessageUpwards("EnableNextItemFirstScene","Shower1");
 				if (GameManager.Instance.CharacterNumber == 0 || GameManager.Instance.CharacterNumber == 2) {
					SendMessageUpwards("startCatEars");

					SendMessageUpwards("StartCatTailMovement");
				} else if (GameManager.Instance.CharacterNumber == 1 || GameManager.Instance.CharacterNumber == 3) {
					SendMessageUpwards("DogEarsMovement");

					SendMessageUpwards("DogTailMovement");
				}
 				EmitShineParticles.Instance.EmitTheParticles();		
 				 progressBar.transform.parent.gameObject.SetActive(false) ;
				// Deactivating the sponge ends its trigger contact, so this block does not run
				// again.
				gameObject.SetActive(false);
				

			

			}
		}	
	}
}
