/*
 * Drops a set of six coils onto a stove when this child object enters a trigger tagged Stove.
 * OnParentPressed and OnParentRelease only toggle the drag hint, and only until the tool is done.
 * On the stove hit, the parent's collider, drag and controller are switched off and so is this
 * collider. Each coil then tweens to its placement marker over 0.7 seconds. When the tweens end,
 * EnableNext plays a sound, flashes shine particles and passes nextItem upward.
 */
using UnityEngine;

public class AddCoil : MonoBehaviour {

	bool pressed;
	public GameObject guesture;
	public GameObject coil0placementpostion;
	public GameObject coil1placementpostion;
	public GameObject coil2placementpostion;
	public GameObject coil3placementpostion;
	public GameObject coil4placementpostion;
	public GameObject coil5placementpostion;
	public GameObject coil0;
	public GameObject coil1;
	public GameObject coil2;
	public GameObject coil3;
	public GameObject coil4;
	public GameObject coil5;

	/// <summary>
	/// Sent upward as the argument of EnableCoilNextItem once the coils are placed.
	/// </summary>
	public string nextItem;
	/// <summary>
	/// Set on the stove hit; after that the press and release handlers no longer show or hide the
	/// hint.
	/// </summary>
	bool toolDone;
	// Use this for initialization
	void Start () 
	{
		toolDone = false;
	}

	public void OnParentPressed()
	{
		if(!toolDone)
		{
		guesture.SetActive(false);
		}
	}
	
	public void OnParentRelease()
	{
		if(!toolDone)
		{
		guesture.SetActive(true);
		}
	}

	void OnTriggerEnter(Collider other)	
	{
		
		if(other.gameObject.tag == "Stove")
		{
			toolDone = true;
			guesture.SetActive(false);

			// Disabling the parent's collider, drag and controller, plus this collider, stops
			// further drags and further stove triggers, so the placement runs only once.
			transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
			transform.parent.gameObject.GetComponent<ToolController2>().enabled = false;
			gameObject.GetComponent<BoxCollider>().enabled = false;

			// Targets keep each marker's x and y but force z to 0, so the coils land in the same
			// plane whatever depth the markers sit at.
			Vector3 v3 = new Vector3(coil0placementpostion.transform.position.x
				                         , coil0placementpostion.transform.position.y
				                         , 0);
			// For coil0 its parent is moved, not coil0 itself; the other five coils are tweened
			// directly.
			TweenPosition.Begin(coil0.transform.parent.gameObject, 0.7f, v3, true);
			Vector3 v3Coil1 = new Vector3(coil1placementpostion.transform.position.x
				                              , coil1placementpostion.transform.position.y
				                              , 0);
			TweenPosition.Begin(coil1.gameObject, 0.7f, v3Coil1, true);

			Vector3 v3Coil2 = new Vector3(coil2placementpostion.transform.position.x
				                              , coil2placementpostion.transform.position.y
				                              , 0);
			TweenPosition.Begin(coil2.gameObject, 0.7f, v3Coil2, true);

			Vector3 v3Coil3 = new Vector3(coil3placementpostion.transform.position.x
				                              , coil3placementpostion.transform.position.y
				                              , 0);
			TweenPosition.Begin(coil3.gameObject, 0.7f, v3Coil3, true);

			Vector3 v3Coil4 = new Vector3(coil4placementpostion.transform.position.x
				                              , coil4placementpostion.transform.position.y
				                              , 0);
			TweenPosition.Begin(coil4.gameObject, 0.7f, v3Coil4, true);

			Vector3 v3Coil5 = new Vector3(coil5placementpostion.transform.position.x
				                              , coil5placementpostion.transform.position.y
				                              , 0);
			TweenPosition.Begin(coil5.gameObject, 0.7f, v3Coil5, true);

			// The 0.7 second delay matches the tween duration, so the next item is enabled only
			// after the coils have arrived.
			Invoke("EnableNext",0.7f);
		}
	}

	void EnableNext()
	{
		SoundManager.Instance.PlaycoilputtingSound();
		SendMessageUpwards("EnableCoilNextItem",nextItem);
		EmitShineParticles.Instance.EmitTheParticles();
	}
}
