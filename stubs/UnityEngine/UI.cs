// The Unity engine's stand-in: the UnityEngine.UI namespace that four scripts import. They use none of its widgets (NGUI draws the game's UI), so it holds only a marker.
namespace UnityEngine.UI
{
	internal static class Namespace { }
}
