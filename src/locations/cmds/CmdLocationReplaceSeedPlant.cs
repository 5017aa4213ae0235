/*
 * Replacement that plays "anim" on the old view before destroying it.
 */
namespace Brirerix.locations.cmds
{
	public class CmdLocationReplaceSeedPlant : CmdLocationReplaceWithAnim
	{
		public CmdLocationReplaceSeedPlant()
		{
		}

		protected override string getAnimName()
		{
			return "anim";
		}
	}
}
