using Brirerix.confs.addrInfo;

namespace Brirerix.confs
{
	/// <summary>
	/// Pickout hand assets of the drag-and-drop hints: the generic one and one per trash kind.
	/// </summary>
	public static class PickoutClickProvider
	{
		public const string DND = AssetKeys.PickoutDND;
		public const string DNDTrashTree = AssetKeys.PickoutDNDTrashTree;
		public const string DNDTrashStone = AssetKeys.PickoutDNDTrashStone;
		public const string DNDTrashSwamp = AssetKeys.PickoutDNDTrashSwamp;
	}
}
