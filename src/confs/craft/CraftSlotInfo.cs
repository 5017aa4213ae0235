/*
 * Settings for one craft slot that do not change after construction: its index, default flag, cost
 * items and an optional unlock condition.
 */
using System;
using System.Collections.Generic;

using Brirerix.items;
using Brirerix.conditions;

namespace Brirerix.confs.craft
{
	public class CraftSlotInfo
	{
		public int Index { get; }
		public bool IsDefault { get; }
        public List<ItemPoint> Cost { get; }
		public ConditionsGroup Condition { get; }

        public CraftSlotInfo(int index, bool isDefault, List<ItemPoint> cost, ConditionsGroup condition)
        {
            Index = index;
            IsDefault = isDefault;
            Cost = cost;
            Condition = condition;
        }
	
		/// <summary>
		/// Gives "I:" followed by the index, for example "I:2".
		/// </summary>
		public override string ToString() {
			return "I:"+Index;
		}

		/// <summary>
		/// A slot without a condition always counts as satisfied.
		/// </summary>
		public bool ConditionIsTrue() {
			return Condition == null || Condition.isTrue;
		}
    }
}
