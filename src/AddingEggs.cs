/*
 * Drives one egg with a one-time hint. BowlTweenFinished shows the gesture unless it was already
 * shown or the egg was already pressed, and a press hides it. Dropping the egg on a
 * MakingBowl-tagged object moves it beside the bowl. A second position tween then shakes it for
 * 0.2 s while two creak sounds play, and a third tween starts. ActiveChildEgg swaps in the broken
 * texture and replays the child egg's tween, and DeActiveEgg counts the egg and hides it.
 */
using UnityEngine;

public class AddingEggs : MonoBehaviour 
{	
	
	public Texture brokenEgg;
	public GameObject childEgg;	
	
	bool gestureShown;
	bool wasPressed;
	
	public GameObject guesture;
	void Start () 
	{
		gestureShown = false;
		wasPressed = false;
	}
	
	public void BowlTweenFinished()
	{
		if(!gestureShown && !wasPressed)
		{
			guesture.SetActive(true);
			gestureShown = true;
		}
	}
	
	void OnPress(bool isPressed)
	{
		if(isPressed==true)
		{
			wasPressed = true;
			guesture.SetActive(false);
		}
		else
		{
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "MakingBowl")
		{
			gameObject.GetComponent<BoxCollider>().enabled = false;
			gameObject.GetComponent<UIDragObject>().enabled = false;			
			Vector3 pos = new Vector3(other.transform.position.x + 0.4f,other.transform.position.y+0.2f,0);
			TweenPosition.Begin(gameObject,0.7f,pos,true);
			Invoke("playBrokenTween",0.7f);			
		}
	}
	
	void playBrokenTween()
	{
		SoundManager.Instance.PlayEggCreakingSound();
		// The second creak plays 0.1 s after the first, while the shake from position tween 1
		// keeps running until StopEgg turns it off at 0.2 s.
		Invoke("playagain",0.1f);
		gameObject.GetComponents<TweenPosition>()[1].enabled = true;
		Invoke("StopEgg",0.2f);
	}
	
	
	void playagain()
	{
		SoundManager.Instance.PlayEggCreakingSound();
	}
	
	void StopEgg()
	{
		gameObject.GetComponents<TweenPosition>()[1].enabled = false;
		gameObject.GetComponents<TweenPosition>()[2].PlayForward();
		
	}
	
	public void ActiveChildEgg()
	{
		SoundManager.Instance.PlayEggBreakingSound();
		gameObject.GetComponent<UITexture>().mainTexture = brokenEgg;
		gameObject.GetComponent<UITexture>().MakePixelPerfect();
		
		childEgg.gameObject.SetActive(true);
		childEgg.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
		childEgg.gameObject.GetComponent<TweenPosition>().PlayForward();
	}
	
	public void DeActiveEgg()
	{
		GameManager.Instance.NumberOfEggs++;
		
		if(GameManager.Instance.NumberOfEggs > 1)
		{
			EmitShineParticles.Instance.EmitTheParticles();
			Debug.Log("calledFlavour");
			SendMessageUpwards("EnableNextItem","Flavour");
		}
		gameObject.SetActive(false);
	}
}
