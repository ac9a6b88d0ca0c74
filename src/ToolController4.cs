using UnityEngine;

/// <summary>
/// Drag tool of the spa (its UIDragObject moves it). Its press and release go on to the
/// scripts on it and below it, as OnParentPressed/OnParentRelease (ApplyBrush) and as
/// showerPressed/showerReleased (ApplyShower, ApplyShower1 under their showerParent).
/// </summary>
public class ToolController4 : MonoBehaviour
{
	void OnPress (bool isPressed)
	{
		if(isPressed)
		{
			BroadcastMessage("OnParentPressed", SendMessageOptions.DontRequireReceiver);
			BroadcastMessage("showerPressed", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			BroadcastMessage("OnParentRelease", SendMessageOptions.DontRequireReceiver);
			BroadcastMessage("showerReleased", SendMessageOptions.DontRequireReceiver);
		}
	}
}
