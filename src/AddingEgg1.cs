/*
 * Drives one egg. Dropped on a MakingBowl-tagged object, it stops dragging and moves beside the
 * bowl. Two creak sounds then play while a second position tween shakes it for 0.2 s, after which
 * a third position tween starts. ActiveChildEgg swaps in the broken texture and replays the child
 * egg's tween. DeActiveEgg counts the egg in a shared counter and hides it.
 */
using UnityEngine;

public class AddingEgg1 : MonoBehaviour 
{	
	
	public Texture brokenEgg;
	public GameObject childEgg;	
	
	void Start () 
	{
		
	}
	
	
	void Update () 
	{
		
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
		Invoke("playagain",0.05f);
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
		
		// The handoff happens only once the shared counter passes 1: starting from 0, the first
		// egg makes it 1 and the second makes it 2.
		if(GameManager.Instance.NumberOfEggs > 1)
		{
			EmitShineParticles.Instance.EmitTheParticles();
			SendMessageUpwards("EnableNextItem","Flavour");
		}
		gameObject.SetActive(false);
	}
}
