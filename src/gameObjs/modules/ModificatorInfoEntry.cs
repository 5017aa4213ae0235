/*
 * A modifier entry that pairs an id with an optional condition group.
 */
using Brirerix.conditions;

namespace Brirerix.gameObjs.modules
{
	public class ModificatorInfoEntry
	{
		public int id;
		public ConditionsGroup cond;

		public ModificatorInfoEntry(int id, ConditionsGroup cond = null)
		{
			this.id = id;
			this.cond = cond;
		}

		public virtual bool checkCondition()
		{
			// An entry with no condition always passes.
			return cond == null || cond.isTrue;
		}
	}
}
