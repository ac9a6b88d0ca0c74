// NGUI stand-in: the helper calls the scripts make (adding a copy of a prefab, broadcasting a message).
using UnityEngine;

public static class NGUITools
{
	/// <summary>
	/// A copy of prefab under parent, at the prefab's own local position and scale.
	/// </summary>
	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = prefab.transform.localPosition;
			t.localScale = prefab.transform.localScale;
		}
		return go;
	}

	/// <summary>
	/// Sends the message to every active object in the world; none has to receive it.
	/// </summary>
	public static void Broadcast (string funcName)
	{
		foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
		{
			if (go != null)
				go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
		}
	}
}
