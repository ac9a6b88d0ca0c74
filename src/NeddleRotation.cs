using UnityEngine;

/// <summary>
/// Spins its object in the screen plane while enabled, speed in degrees per second.
/// </summary>
public class NeddleRotation : MonoBehaviour
{
	public float speed = 360f;

	void Update ()
	{
		transform.Rotate(0, 0, speed * Time.deltaTime);
	}
}
