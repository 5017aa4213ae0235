// Stands in for UnityEngine.UI.LayoutRebuilder: rebuilds the layout under a rect.
namespace UnityEngine.UI
{
	public static class LayoutRebuilder
	{
		// No layout controller acts in the stand-in (layout holds data only), so a rebuild changes no rect.
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
	}
}
