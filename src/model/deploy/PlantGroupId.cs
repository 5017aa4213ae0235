using Brirerix.gameObjs;

namespace Brirerix.model.deploy
{
	/// <summary>
	/// Groups that change how a plant or field is placed and replaced: Needing marks the gnoms,
	/// Tree the trees.
	/// </summary>
	public static class PlantGroupId
	{
		public const int Needing = ItemGroups.GNOM;
		public const int Tree = ItemGroups.TREES;
	}
}
