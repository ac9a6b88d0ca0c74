/*
 * Cuts a fruit. When the knife's collider enters a "knifePlacement" trigger, the parent's
 * collider, drag and ToolController are turned off and it tweens into place. Invoke calls then
 * chain three strokes 0.8 s apart and cross-fade fullFruit into fruitSlices. Finally the knife
 * fades and hides, and the slice hint is shown. Until cutting starts, the press handlers only
 * toggle the drag hint.
 */
using UnityEngine;

public class ApplyKnife1 : MonoBehaviour
{
	bool pressed;
	public GameObject guesture;
	public GameObject placementpostion;
	public GameObject fruitSlices;
	bool toolDone;
	public GameObject fullFruit;
	public GameObject sliceGuesture;


	void Start ()
	{
		toolDone = false;
	}
	public void ParentPressed()
	{
		if(!toolDone)
		guesture.SetActive (false);
		pressed = true;
	}
	
	public void ParentReleased()
	{
		pressed = false;
		if(!toolDone)
		guesture.SetActive (true);

	}

	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag =="knifePlacement") 
		{
			toolDone = true;
			transform.parent.gameObject.GetComponent<BoxCollider>().enabled =false;
			transform.parent.gameObject.GetComponent<UIDragObject>().enabled =false;
			transform.parent.gameObject.GetComponent<ToolController>().enabled =false;
			// Disabling this collider stops a repeated enter from restarting the cuts.
			gameObject.GetComponent<BoxCollider>().enabled =false;
			
			//start Cutting
			Vector3 tempPos;
			tempPos = new Vector3(placementpostion.transform.position.x ,placementpostion.transform.position.y,0) ;
			TweenPosition.Begin(transform.parent.gameObject,0.7f,tempPos,true);
			// The 1 s wait exceeds the 0.7 s placement tween.
			Invoke ("ActiveAnimation1",1);
		}
	}

	void ActiveAnimation1()
	{
		SoundManager.Instance.PlayCuttingSound();
		// The parent must hold at least four TweenPosition components; indices 1 to 3 are the
		// strokes.
		transform.parent.gameObject.GetComponents<TweenPosition>()[1].PlayForward();
		Invoke ("ActiveAnimation2",0.8f);
	}
	void ActiveAnimation2()

	{
		SoundManager.Instance.PlayCuttingSound();
		transform.parent.gameObject.GetComponents<TweenPosition>()[2].PlayForward();
		Invoke ("ActiveAnimation3",0.8f);
	}
	void ActiveAnimation3()
	{	
		SoundManager.Instance.PlayCuttingSound();
		transform.parent.gameObject.GetComponents<TweenPosition>()[3].PlayForward();
		Invoke ("ActiveFruitSlices",0.8f);
	}



	void ActiveFruitSlices()
	{
		fruitSlices.SetActive(true);
		fruitSlices.gameObject.GetComponent<TweenAlpha>().PlayForward();
		fullFruit.gameObject.GetComponent<TweenAlpha>().PlayForward();
		// ToolController comes back on here, but the parent's collider and drag stay disabled.
		transform.parent.gameObject.GetComponent<ToolController>().enabled=true;
		Invoke ("DeactiveFullFruit",0.8f);

	}
	
	void DeactiveFullFruit()
	{
		// Fades the knife's parent; Deactive hides it 0.8 s later, after the fade.
		transform.parent.gameObject.GetComponent<TweenAlpha>().PlayForward();
		fullFruit.SetActive (false );
		Invoke ("Deactive",0.8f);

	}
	void Deactive()
	{
		transform.parent.gameObject.SetActive (false);
		sliceGuesture.SetActive (true);
	}
}
