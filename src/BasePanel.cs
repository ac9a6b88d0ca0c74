using UnityEngine;

/// <summary>
/// A screen or popup that GameNavigationController shows for its state; both fields are set in the scene.
/// </summary>
public class BasePanel : MonoBehaviour
{
	public GameNavigationController.GameState state;
	public bool isPopup;
}
