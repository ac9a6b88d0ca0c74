using UnityEngine;

/// <summary>
/// Gives T one shared instance: the one in the scene, or else a new GameObject carrying T.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			// A destroyed instance compares equal to null, so a new scene finds its own.
			if (instance == null)
			{
				instance = Object.FindObjectOfType<T> ();
				if (instance == null)
					instance = new GameObject (typeof(T).Name).AddComponent<T> ();
			}
			return instance;
		}
	}
}
