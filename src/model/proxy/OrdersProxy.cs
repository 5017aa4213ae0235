/*
 * Holds order-board state: slots by id with their state models and module info, hero info by id,
 * and a list of timing options. Queries scan the slot values, skip null entries, and find orders
 * by id, by state or by needed items. GetTime picks the active timing option.
 */
using System.Collections.Generic;
using System.Linq;
using Glib.utils;
using Brirerix.confs;
using Brirerix.items;
using Brirerix.model.orders;

namespace Brirerix.model.proxy
{
    public class OrdersProxy
    {
        public TriggerInfo trigger;
        public OrdersUIMode OrdersUiMode;
        public bool NewOrderGetted = false;
        public int SkipId;

        public Dictionary<int, OrderStateModel> Slots = new Dictionary<int, OrderStateModel>();
        public Dictionary<int, OrdersModuleInfo> SlotInfo = new Dictionary<int, OrdersModuleInfo>();
        public Dictionary<int, OrderHeroInfo> HeroInfos = new Dictionary<int, OrderHeroInfo>();
        public List<OrderTime> Times = new List<OrderTime>();

        public int GetTime()
        {
            // Returns the first accepted time in list order; if none is accepted it falls back to
            // the last entry, and an empty list makes Last throw.
            foreach (var t in Times) if (t.IsAccept) return t.Time;
            return Times.Last().Time;
        }
        public OrderHeroInfo GetHeroInfo(int heroId, bool isStrong = true)
        {
            // With isStrong false a missing hero is not an error and the Get lookup result is
            // returned.
            if(!HeroInfos.ContainsKey(heroId) && isStrong) throw new System.ArgumentException(string.Format("!HeroInfos.ContainsKey{0}", heroId));
            return HeroInfos.Get(heroId);
        }
        public OrderStateModel GetSlot(int slotId)
        {
            return Slots.Get(slotId);
        }
        public OrdersModuleInfo GetSlotInfo(int slotId)
        {
            return SlotInfo.Get(slotId);
        }
        public virtual bool HasOrder(int orderId)
        {
            foreach (OrderStateModel state in Slots.Values)
            {
                if (state != null && state.HasOrder && state.Order.Uid == orderId) return true;
            }
            return false;
        }
        public List<OrderStateModel> GetOrdersInState(int state)
        {
            // Returns null rather than an empty list when no slot matches, so callers must
            // null-check.
            List<OrderStateModel> orders = null;
            foreach (OrderStateModel slot in Slots.Values)
            {
                if (slot != null && slot.State == state)
                {
                    if(orders==null) orders = new List<OrderStateModel>();
                    orders.Add(slot);
                }
            }
            return orders;
        }
        public OrderStateModel GetOrderInState(int state)
        {
            foreach (OrderStateModel slot in Slots.Values)
            {
                if (slot != null && slot.State == state) return slot;
            }
            return null;
        }
        public bool HasAnyActiveSlot()
        {
            // Slots is a public field that can be reassigned, hence the null guard.
            if (Slots == null) return false;
            foreach (OrderStateModel model in Slots.Values)
            {
                if (model == null) continue;
                if (model.IsActive) return true;
            }
            return false;
        }

        public OrderStateModel GetSlotByNeedItems(List<ItemPoint> orderNeedItems)
        {
            if (Slots == null) return null;
            foreach (OrderStateModel model in Slots.Values)
            {
                if (model == null) continue;
                // The slot must be active and hold an order whose needs match; the first such slot
                // in dictionary enumeration order wins.
                if (!model.IsActive || !model.HasOrder || !model.Order.NeedsEquals(orderNeedItems)) continue;
                return model;
            }
            return null;
        }
    }
}
