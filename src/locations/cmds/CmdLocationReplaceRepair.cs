/*
 * Replacement that plays "anim_out" on the old view before destroying it.
 */
namespace Brirerix.locations.cmds
{
	public class CmdLocationReplaceRepair : CmdLocationReplaceWithAnim
	{
		public CmdLocationReplaceRepair()
		{
		}

		protected override string getAnimName()
		{
			return "anim_out";
		}
	}
}
