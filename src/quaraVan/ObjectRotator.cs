/*
 * Spins its object about the local Y axis at rotateSpeed degrees per second.
 */
using UnityEngine;

namespace quaraVan
{
	// simple object rotation script
	public class ObjectRotator : MonoBehaviour
	{
		public float rotateSpeed = 10.0f;

		void Update ()
		{
			transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
		}
	}
}
