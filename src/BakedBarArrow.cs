/*
 * Tracks where an arrow sits on the baking bar. Entering a "NotBaked", "Baked" or "Burned" trigger
 * sets the matching GameManager flag and clears the other two, so only one flag is true at a time.
 * Start resets the state to not baked.
 */
using UnityEngine;

public class BakedBarArrow : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		GameManager.Instance.notBaked = true;
		GameManager.Instance.baked=false ;
		GameManager.Instance.burned =false;

	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag =="NotBaked")
		{
			// Turning off each zone's collider makes every zone register only once.
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			GameManager.Instance.notBaked = true;
			GameManager.Instance.baked=false ;
			GameManager.Instance.burned =false;
		}
		if(other.gameObject.tag =="Baked")
		{
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			GameManager.Instance.notBaked = false;
			GameManager.Instance.baked=true ;
			GameManager.Instance.burned =false;
		}
		if(other.gameObject.tag =="Burned")
		{
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			GameManager.Instance.notBaked = false;
			GameManager.Instance.baked=false ;
			GameManager.Instance.burned =true;
		}
			
	}
}
