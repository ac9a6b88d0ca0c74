/*
 * Sets this object's local scale from GameManager's characterNumber when it starts, using one
 * fixed size per character.
 */
using UnityEngine;

public class setscale : MonoBehaviour {

	// Use this for initialization
	void Start () {
		setS ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Covers characterNumber 0 to 3 only; any other value leaves the current scale unchanged.
	/// </summary>
	public void setS() {
		if (GameManager.Instance.characterNumber == 0) {
			transform.localScale = new Vector3 (594,590,1);
		} else if (GameManager.Instance.characterNumber == 1) {
			transform.localScale = new Vector3 (652,552,1);
		} else if (GameManager.Instance.characterNumber == 2) {
			transform.localScale = new Vector3 (554,556,1);
		} else if (GameManager.Instance.characterNumber == 3) {
			transform.localScale = new Vector3 (530,530,1);
		}
	}
}
