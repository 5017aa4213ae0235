namespace Brirerix.gui.controls.drop
{
	/// <summary>
	/// The bundle that holds the drop views.
	/// </summary>
	public static class UiConst
	{
		public const string UI_LAYER = confs.addrInfo.BundleKeys.UI;
	}
}
