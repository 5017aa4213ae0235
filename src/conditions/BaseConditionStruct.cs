/*
 * A structure of conditions that says whether it holds and returns its conditions, by type strings
 * or through declineConditions.
 */
using System.Collections.Generic;

namespace Brirerix.conditions
{
	public abstract class BaseConditionStruct
	{
		public abstract bool isTrue { get; }
		public abstract List<BaseCondition> conditionsList(string[] types);
		public abstract List<BaseCondition> declineConditions();
	}
}
