// Stand-in for the UnityEngine.UI namespace (Unity engine): some game files import it but use none of its types.
namespace UnityEngine.UI
{
	internal static class NamespacePlaceholder { }
}
