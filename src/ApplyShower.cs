/*
 * Runs the shower step. showerPressed and showerReleased toggle the particles, the sound and the
 * pressed flag. While pressed over a "Shampu" trigger, each physics step raises the bar, fades the
 * lather by 0.005 and fades in the water drops of both pets. When the lather's alpha drops below
 * 0.009, the shower is locked and tweened back to its start, and the towel tools are enabled. The
 * lather object is hidden as well.
 */
using UnityEngine;

public class ApplyShower : MonoBehaviour
{
	public UITexture waterDropsforDog;
	public UITexture waterDropsforCat;
	public GameObject showerParent;
	public ParticleEmitter showerParticles;
	Vector3 particleLeft;
	Vector3 particleRight;
	public GameObject guesture ;
public UIProgressBar progressBar;
	Vector3 showerParentPosition;
	Vector3 ParticlePosition;
  Vector2 initialPos;
	// Use this for initialization
	void Start ()
	{
		showerParticles.emit =false;
		progressBar.transform.parent.parent.gameObject.SetActive(true) ;
		ParticlePosition = new Vector3(32f,-132f,0f);
		// The parent's start position, used by the return tween on completion.
		initialPos = new Vector2(showerParent.transform.position.x,showerParent.transform.position.y);
		pressed = false;
	}
	bool pressed;
	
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
		if(other.gameObject.tag =="Shampu" &&pressed )
		{
			
			progressBar.gameObject.GetComponent<UIProgressBar>().value +=0.004f;
			// From alpha 1, 199 steps of 0.005 bring it below 0.009. The bar gains 0.004 each
			// step, so it reads about 0.8 when finished.
			other.gameObject.GetComponent<UITexture>().alpha -=0.005f;
			waterDropsforCat.alpha +=0.005f;
			waterDropsforDog.alpha +=0.005f;
		if(other.gameObject.GetComponent<UITexture>().alpha < 0.009f)
			{
				
			showerParent.GetComponent<ToolController4> ().enabled = false;
			showerParent.gameObject.GetComponent<BoxCollider>().enabled =false;
			showerParent.gameObject.GetComponent<UIDragObject>().enabled =false;
				TweenPosition.Begin(showerParent.gameObject,0.5f,initialPos,true);
				showerParticles.emit = false;
				// Greys the shower icon and highlights the towel tool.
				tableToolsColor[0].color = Color.gray;


tableToolsColor[1].color = Color.white;
				towelObject[0].GetComponent<BoxCollider>().enabled = true;
				towelObject[1].gameObject.SetActive(true);
				progressBar.value = 0f;
				guesture.SetActive(false);
				// Hiding the lather ends the trigger contact, so the completion block does not
				// repeat.
				other.gameObject.SetActive(false);
				SoundManager.Instance.StopInGameLoop();
				EmitShineParticles.Instance.EmitTheParticles();

			}
		}
	}
	public UITexture[] tableToolsColor;

	public GameObject[] towelObject;
}
