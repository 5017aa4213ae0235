namespace Brirerix.objects
{
	/// <summary>
	/// Unique keys of the UIs that map objects open.
	/// </summary>
	public static class UIKeys
	{
		public const string WindowTrash = "TrashPopup";
	}
}
