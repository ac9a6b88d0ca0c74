using UnityEngine;

public class BakedBarArrow : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		// Each arrival resets the state to not baked before the arrow passes any zone.
		Singleton<GameManager>.Instance.notBaked = true;
		Singleton<GameManager>.Instance.baked=false ;
		Singleton<GameManager>.Instance.burned =false;

	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	/// <summary>
	/// Exactly one of the three flags is true after each zone; each zone's collider is disabled so
	/// it counts only once.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag =="NotBaked")
		{
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Singleton<GameManager>.Instance.notBaked = true;
			Singleton<GameManager>.Instance.baked=false ;
			Singleton<GameManager>.Instance.burned =false;
		}
		if(other.gameObject.tag =="Baked")
		{
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Singleton<GameManager>.Instance.notBaked = false;
			Singleton<GameManager>.Instance.baked=true ;
			Singleton<GameManager>.Instance.burned =false;
		}
		if(other.gameObject.tag =="Burned")
		{
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			Singleton<GameManager>.Instance.notBaked = false;
			Singleton<GameManager>.Instance.baked=false ;
			Singleton<GameManager>.Instance.burned =true;
		}
			
	}
}
