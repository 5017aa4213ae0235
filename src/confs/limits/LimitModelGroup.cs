/*
 * Limit model whose current count is the provider's total across the listed groups. It does not
 * use objId.
 */
using System.Collections.Generic;
using Brirerix.conditions;
using Brirerix.model.provider;


namespace Brirerix.confs.limits
{
    public class LimitModelGroup : LimitModel
    {
        public List<int> Groups { get; } = new List<int>();

        public override int GetCurrentCount(int objId, BrirerixObjectProvider provider)
        {
            return provider.GetCountByGroups(this.Groups);
        }
    }
}
