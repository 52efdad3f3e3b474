// Stand-in for the Unity engine: the UnityEngine.UI namespace, which src/ imports but does not use.
namespace UnityEngine.UI
{
	internal static class Placeholder
	{
	}
}
