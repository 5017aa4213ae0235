/*
 * Replacement whose old and new views both play "open" in parallel; the new view's transition runs
 * even without that animation.
 */
namespace Brirerix.locations.cmds
{
	public class CmdLocationReplaceBuilder : CmdLocationReplaceWithParalAnim
	{
		public CmdLocationReplaceBuilder()
		{
		}

		protected override string getPrevObjectAnimName()
		{
			return "open";
		}

		protected override string getNewObjectAnimName()
		{
			return "open";
		}

		protected override bool playNewObjectTransitionAnyway
		{
			get
			{
				return true;
			}
		}
	}
}
