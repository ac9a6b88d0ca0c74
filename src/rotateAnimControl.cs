using UnityEngine;

public class rotateAnimControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The spin stops while pressed, and release restarts it forward.
	/// </summary>
	public void onClick() {
		GetComponent<TweenRotation> ().enabled = false;
	}

	public void onRelease() {
		GetComponent<TweenRotation> ().enabled = true;
		GetComponent<TweenRotation> ().PlayForward();
	}
}
