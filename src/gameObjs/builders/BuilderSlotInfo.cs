/*
 * Read-only description of one builder slot: its index, a condition group and a list of resource
 * item points, all set at construction.
 */
using System.Collections.Generic;
using Brirerix.conditions;
using Brirerix.items;

namespace Brirerix.gameObjs.builders
{
	public class BuilderSlotInfo
	{
		private int _index;
		private ConditionsGroup _condition;
		private List<ItemPoint> _res;

		public BuilderSlotInfo(int index, ConditionsGroup condition, List<ItemPoint> res)
		{
			_index = index;
			_condition = condition;
			// The list is stored by reference, so later changes made through the caller's list
			// show through res.
			_res = res;
		}

		public virtual int index
		{
			get { return _index; }
		}

		public virtual ConditionsGroup condition
		{
			get { return _condition; }
		}

		public virtual List<ItemPoint> res
		{
			get { return _res; }
		}
	}
}
