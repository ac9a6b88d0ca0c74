using UnityEngine;

/// <summary>
/// One step of the barbecue. BBQMaking enables the next one; once enabled, touching an object
/// tagged targetTag ends the step, once.
/// </summary>
public class Tool : MonoBehaviour
{
	public string targetTag;

	void OnTriggerEnter (Collider other)
	{
		if(enabled && other.gameObject.tag == targetTag)
		{
			enabled = false;
			BBQMaking.instance.switchToNextItem();
		}
	}
}
