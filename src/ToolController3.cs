using UnityEngine;

/// <summary>
/// Drag tool whose own script reads OnPress (AddFlour, AddSalt, AddWater...): its UIDragObject
/// moves it while enabled.
/// </summary>
public class ToolController3 : MonoBehaviour
{
}
