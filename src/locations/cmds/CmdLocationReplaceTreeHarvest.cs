/*
 * Replacement that plays "StageHarvest" on the old view before destroying it.
 */
namespace Brirerix.locations.cmds
{
	public class CmdLocationReplaceTreeHarvest : CmdLocationReplaceWithAnim
	{
		public CmdLocationReplaceTreeHarvest()
		{
		}

		protected override string getAnimName()
		{
			return "StageHarvest";
		}
	}
}
