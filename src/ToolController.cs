using UnityEngine;

/// <summary>
/// Drag tool (its UIDragObject moves it). Its press and release go on to the scripts on
/// it and below it (ApplyKnife1) as ParentPressed and ParentReleased, even once it is disabled,
/// so a release after the tool is placed still arrives.
/// </summary>
public class ToolController : MonoBehaviour
{
	void OnPress (bool isPressed)
	{
		BroadcastMessage(isPressed ? "ParentPressed" : "ParentReleased", SendMessageOptions.DontRequireReceiver);
	}
}
