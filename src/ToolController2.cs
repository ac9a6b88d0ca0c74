using UnityEngine;

/// <summary>
/// Drag tool (its UIDragObject moves it). Its press and release go on to the scripts on
/// it and below it (AddingOil2, AddingSalt, AddCoil, ApplyKnife) as OnParentPressed and
/// OnParentRelease, even once it is disabled, so a release after the tool is placed still arrives.
/// </summary>
public class ToolController2 : MonoBehaviour
{
	void OnPress (bool isPressed)
	{
		BroadcastMessage(isPressed ? "OnParentPressed" : "OnParentRelease", SendMessageOptions.DontRequireReceiver);
	}
}
