/*
 * Answers level questions about a ConditionsGroup by collecting its level handlers, merging them
 * through RequimentFactory and reading the resulting range. Level conditions from every branch are
 * merged, whatever operators join them.
 */
using System.Collections.Generic;


namespace Brirerix.conditions.req
{
	public class RequimentUtils
	{
		public RequimentUtils ()
		{
		}

		/// <summary>
		/// Returns the merged lower bound, or 0 when the group is null or has no level condition.
		/// </summary>
		public static int getMinLevel(ConditionsGroup condition) 
		{
			if (condition != null) 
			{
				List<BaseCondition> l = condition.conditionsByType (condition.conditionsList (), ConditionsFactory.LEVEL);
				if (l != null) 
				{
					Dictionary<string, Requiment> reqs = RequimentFactory.getReqs (l);
					if (reqs != null && reqs.ContainsKey(ConditionsFactory.LEVEL))
						return (reqs [ConditionsFactory.LEVEL] as RequimentLevel).min;
				}
			}

			return 0;
		}

		/// <summary>
		/// Returns true only if targetLevel lies in the merged inclusive range. A null group or one
		/// with no level condition gives false.
		/// </summary>
		public static bool isAcceptLevel(int targetLevel, ConditionsGroup condition) 
		{
			if (condition != null) 
			{
				List<BaseCondition> l = condition.conditionsByType (condition.conditionsList (), ConditionsFactory.LEVEL);
				if (l != null) 
				{
					Dictionary<string, Requiment> reqs = RequimentFactory.getReqs (l);
					if (reqs != null && reqs.ContainsKey(ConditionsFactory.LEVEL))
					{
						int min = (reqs [ConditionsFactory.LEVEL] as RequimentLevel).min;
						int max = (reqs [ConditionsFactory.LEVEL] as RequimentLevel).max;

						return (min <= targetLevel) && (targetLevel <= max);
					}
				}
			}

			return false;
		}

	}
}
