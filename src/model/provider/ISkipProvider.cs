/*
 * Declares skip pricing by time and skip id: a cost count, a free check, the cost as an ItemPoint,
 * and the cost once some time has elapsed.
 */
using Brirerix.items;
using Brirerix.confs.utils;

namespace Brirerix.model.provider
{
    public interface ISkipProvider
    {
        int GetSkipCostCount(int time, int skipId);
        bool IsFreeSkip(int skipId);
        ItemPoint GetSkipCost(int time, int skipId);
        ItemPoint GetSkipCostByElapsed(int time, int elapsed, int skipId);
    }
}
