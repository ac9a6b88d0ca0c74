/*
 * Once the dragged tray enters the "TrayInOven" trigger, it locks and tweens onto the trigger's
 * position over 1.5 s with rotation and scale tweens. After 0.7 s the oven glass rotates back, the
 * On and Off buttons become clickable and their hint appears.
 */
using UnityEngine;

public class BakingTray : MonoBehaviour
{
	public GameObject glass;
	public GameObject On;
	public GameObject Off;
	public GameObject gesture;
	public GameObject buttonGesture;
	// Use this for initialization
	void Start ()
	{
		buttonGesture.SetActive (false);
	}
	
	void OnPress (bool isPressed)
	{
		if (isPressed) {
			// The hint hides on any press, and nothing here brings it back.
			gesture.SetActive(false);
		}
	
		
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "TrayInOven") {
			gameObject.GetComponent<BoxCollider>().enabled =false;
			gameObject.GetComponent<UIDragObject>().enabled=false;
			Vector3 tempPos ;
			tempPos = new Vector3(other.transform.position.x ,other.transform.position.y +0.001f,0);
			TweenPosition.Begin(gameObject,1.5f,tempPos,true);
			gameObject.GetComponent<TweenRotation>().PlayForward();
			gameObject.GetComponent<TweenScale>().PlayForward();
			// This fires at 0.7 s, while the 1.5 s move tween is still running.
			Invoke("DeActiveTray",0.7f);
		}
	}
	
	void DeActiveTray()
	{
		buttonGesture.SetActive(true);
		glass.GetComponent<TweenRotation>().PlayReverse();
		On.gameObject.GetComponent<BoxCollider>().enabled =true;
		Off.gameObject.GetComponent<BoxCollider>().enabled =true;
	
	}
}
