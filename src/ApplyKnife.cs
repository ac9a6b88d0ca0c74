/*
 * Cuts a vegetable. When this knife touches a "board" trigger, its parent's drag, collider and
 * ToolController2 are switched off and the parent tweens to placementpostion. Chained Invoke calls
 * then play three cutting strokes with sounds and tween the knife back to firstPlacementpostion.
 * The whole vegetable is cross-faded into slices, and ancestors are asked to activate the knife
 * named by NextKnifeNumber. After contact, toolDone stops the press handlers from toggling the
 * gesture hint.
 */
using UnityEngine;

public class ApplyKnife : MonoBehaviour
{
	bool pressed;
	public GameObject guesture;
	public GameObject placementpostion ;
	public GameObject firstPlacementpostion;
	bool toolDone;
	public string NextKnifeNumber;
	public GameObject fullVegetables ;
public  GameObject slices;

	void Start ()
	{
		toolDone = false;
	}
	public void OnParentPressed()
	{

		if(!toolDone)
		guesture.SetActive (false);
	}

	public void OnParentRelease()
	{

if(!toolDone)
		guesture.SetActive (true);


	}

	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag =="board" )
		{
			toolDone = true;
			guesture.SetActive (false);
			transform.parent.gameObject.GetComponent<BoxCollider>().enabled =false;
			transform.parent.gameObject.GetComponent<UIDragObject>().enabled =false;
				transform.parent.gameObject.GetComponent<ToolController2>().enabled =false;
			// Turning off this collider keeps a second board contact from restarting the sequence.
			gameObject.GetComponent<BoxCollider>().enabled =false;
			Vector3 tempPos;
			// Only the target's x and y are kept; z is forced to 0.
			tempPos = new Vector3(placementpostion.transform.position.x ,placementpostion.transform.position.y,0) ;
			TweenPosition.Begin(transform.parent.gameObject,0.7f,tempPos,true);

			// The 0.8 s delay lets the 0.7 s placement tween finish first.
			Invoke ("StartAnimation1",0.8f);
		}
	}

	void StartAnimation1()
	{
			SoundManager.Instance.PlaycuttingSound();
		// The parent needs at least four TweenPosition components. Indices 1 to 3 are the three
		// strokes, played 0.6 s apart.
		transform.parent.gameObject.GetComponents<TweenPosition>()[1].PlayForward();

		Invoke ("StartAnimation2",0.6f);
	}
	void StartAnimation2()
	{
SoundManager.Instance.PlaycuttingSound();
		transform.parent.gameObject.GetComponents<TweenPosition>()[2].PlayForward();
		Invoke ("StartAnimation3",0.6f);
	}
	void StartAnimation3()
	{
SoundManager.Instance.PlaycuttingSound();
		transform.parent.gameObject.GetComponents<TweenPosition>()[3].PlayForward();
		Invoke ("SendKnifeBack",0.6f);
	}

	void SendKnifeBack()
	{
		Vector3 tempPos;
			tempPos = new Vector3(firstPlacementpostion.transform.position.x ,firstPlacementpostion.transform.position.y,0) ;
			TweenPosition.Begin(transform.parent.gameObject,0.7f,tempPos,true);
		// The 0.8 s delay outlasts the 0.7 s return tween.
		Invoke ("ActiveNextKnife",0.8f);

		fullVegetables.gameObject.GetComponent<TweenAlpha>().PlayForward();
		slices.SetActive (true);
		slices.gameObject.GetComponent<TweenAlpha>().PlayForward();
	}

	void ActiveNextKnife()
	{
		// Goes to this object and its ancestors; whichever handles KnifeActivation chooses the
		// next knife from the string.
		SendMessageUpwards("KnifeActivation",NextKnifeNumber);
		fullVegetables.SetActive (false);

	}
}
