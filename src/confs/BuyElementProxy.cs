/*
 * Pairs a ConditionsGroup with a hint text. IsAccept holds when there is no group or the group is
 * true.
 */
using Brirerix.conditions;

namespace Brirerix.confs
{
	public class BuyElementProxy
	{
		public ConditionsGroup Conditions;
		public string		   HintInfo;

		public bool IsAccept
		{
			get {return Conditions == null || Conditions.isTrue;}
		}
	}
}
