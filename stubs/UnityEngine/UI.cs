// Stand-in for the Unity UI namespace (UnityEngine.UI): one src file imports it and uses none of its types, so the
// namespace only has to exist.
namespace UnityEngine.UI
{
	internal static class UnusedNamespaceMarker {}
}
