using System.Collections.Generic;
using Brirerix.conditions;

namespace Brirerix.modules.den.data
{
	public class DenHireInfo
	{
		public int id;
		public ConditionsGroup cond;
		public List<DenHirePosInfo> pos = new List<DenHirePosInfo>();

		/// <summary>
		/// Null for an index out of range.
		/// </summary>
		public DenHirePosInfo getHire(int index)
		{
			return index >= 0 && index < pos.Count ? pos[index] : null;
		}
	}
}
