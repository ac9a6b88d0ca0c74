/*
 * Dragging the lid onto a "plate" trigger locks it and tweens it to placementpostion with a
 * rotation. 0.8 s later, shine particles play and the juicer button and its hint appear. toolDone
 * keeps the press handler from showing the drag hint again after placement.
 */
using UnityEngine;

public class CoverTheJuicer : MonoBehaviour
{
	bool pressed;
	public GameObject guesture;
	public GameObject placementpostion ;
	bool toolDone;

	public GameObject juicerButton;
	public GameObject juicerButtonGesture;
	void Start()
	{
		toolDone = false;
	}
	void OnPress(bool isPressed)
	{
		
		if (isPressed) {
			if(!toolDone)
			guesture.SetActive(false);
		} else {
			
			if(!toolDone)
			guesture.SetActive(true);
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "plate") {
			guesture.SetActive (false);
			toolDone = true;
			
			// Disabling the collider stops a second plate contact from replaying the placement.
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<UIDragObject> ().enabled = false;
			gameObject.GetComponent<ToolController> ().enabled = false;
			
			Vector3 tempPos;
			tempPos = new Vector3 (placementpostion.transform.position.x, placementpostion.transform.position.y, 0);
			TweenPosition.Begin (gameObject, 0.7f, tempPos, true);
			GetComponent<TweenRotation>().PlayForward();
			// The 0.8 s delay outlasts the 0.7 s placement tween.
			Invoke("ActiveJuicerButton",0.8f);
		}
	}
	void ActiveJuicerButton()
	{
			EmitShineParticles.Instance.EmitTheParticles();
		juicerButton.SetActive(true);
		juicerButtonGesture.SetActive(true);
		
		
	}
}
