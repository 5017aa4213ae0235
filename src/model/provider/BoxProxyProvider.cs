/*
 * Finds box slots whose remaining skip cost has reached zero.
 */
namespace Brirerix.model.provider
{
    using global::Brirerix.model;
    using global::Brirerix.model.box;
    using global::Brirerix.model.proxy;
    using global::Brirerix.net;
    using Mivotix.Di;

    public class BoxProxyProvider
    {
        [Inject]
        public BoxProxy BoxProxy;
        [Inject]
        public ISkipProvider SkipProvider;
        [Inject]
        public IServerTime ServerTime;

        /// <summary>
        /// Only slots in state 2 qualify. The skip cost is computed from the box's time and the
        /// time elapsed since the slot's Timestamp, and the box counts as free when that cost is 0.
        /// </summary>
        public bool IsBoxFree(BoxSlotModel slotModel)
        {
            if (slotModel.State != 2)
                return false;

            var boxInfo = BoxProxy.GetBoxItemInfo(slotModel.BoxId, true);
            var skipCost = SkipProvider.GetSkipCostByElapsed(boxInfo.Time, ServerTime.CurrentTime - slotModel.Timestamp, boxInfo.SkipId);
            return skipCost.count == 0;
        }

        /// <summary>
        /// Returns the first qualifying slot in BoxSlotModels order, or null if none qualifies.
        /// </summary>
        public BoxSlotModel GetFreeSlot()
        {
            foreach (var slotModel in BoxProxy.BoxSlotModels)
            {
                if (IsBoxFree(slotModel))
                    return slotModel;
            }
            return null;
        }
    }
}
