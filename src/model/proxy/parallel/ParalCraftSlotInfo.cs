/*
 * Immutable definition of one craft slot: its index, whether it starts open, its unlock cost and
 * an optional condition.
 */
using System.Collections.Generic;
using Brirerix.conditions;
using Brirerix.confs;
using Brirerix.items;

namespace Brirerix.model.proxy.parallel
{
    public class ParalCraftSlotInfo
    {
        public ParalCraftSlotInfo(int index, bool isDefault, List<ItemPoint> cost, ConditionsGroup condition)
        {
            Index = index;
            IsDefault = isDefault;
            Cost = cost;
            Condition = condition;
        }

        public int Index { get; }
        public bool IsDefault { get; }
        public List<ItemPoint> Cost { get; }
        public ConditionsGroup Condition { get; }

        /// <summary>
        /// Debug text: index 3 gives "I:3".
        /// </summary>
        public override string ToString()
        {
            return "I:" + Index;
        }

        public bool ConditionIsTrue()
        {
            // A slot with no condition counts as satisfied.
            return Condition == null || Condition.isTrue;
        }
    }
}
