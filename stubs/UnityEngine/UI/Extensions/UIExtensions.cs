// Stand-in for Unity (UnityEngine.UI.Extensions): the UI Extensions package; the files import the namespace but use none of its types.
namespace UnityEngine.UI.Extensions
{
	internal static class UIExtensionsNamespace
	{
	}
}
