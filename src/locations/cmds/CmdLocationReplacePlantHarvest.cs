/*
 * Replacement that plays "StageHarvest" on the old view before destroying it.
 */
namespace Brirerix.locations.cmds
{
	public class CmdLocationReplacePlantHarvest : CmdLocationReplaceWithAnim
	{
		public CmdLocationReplacePlantHarvest()
		{
		}

		protected override string getAnimName()
		{
			return "StageHarvest";
		}
	}
}
