/*
 * Derives order data from OrdersProxy: the awards for a slot, the orders that the real resource
 * store can already pay for, and the hero tied to an order module. The hero choice is stored in
 * ProfileOptions.order_heroes under the order module id, so it persists and GetHeroInfo re-rolls
 * it only when the stored id no longer resolves.
 */
using Brirerix.confs;
using Brirerix.items;
using Brirerix.model.proxy;
using System.Collections.Generic;
using System.Linq;
using Mivotix.Di;

namespace Brirerix.model.provider
{
	public class OrdersDataProvider
	{
		[Inject]
		public OrdersProxy OrdersProxy;

		[Inject]
		public ItemAwardUtils ItemsAwardUtils;

		[Inject]
		public AcademyProxy AcademyProxy;

		[Inject]
		public ResourceProxy resource;

		[Inject]
		public modules.profileOptions.ProfileOptions ProfileOptions;

		public List<ItemPoint> GetSlotAwards(int slotId)
		{
			var slot = OrdersProxy.GetSlot(slotId);
			List<ItemPoint> awards = null;
			// Null when the slot or its order is missing; otherwise the awards for its needs, plus
			// a CARD entry when the academy bonus is positive.
			if (slot?.Order != null)
			{
				awards = ItemsAwardUtils.getAwards_byItems(slot.Order.Needs);
				int bonusCount = AcademyProxy.GetBonusCount(slot.Order.Needs, "order");
				if (bonusCount > 0)
				{
					awards.Add(ItemUtils.element(ItemPoint.Types.CARD, bonusCount));
				}
			}

			return awards;
		}

		public model.orders.OrderStateModel GetOrderReadyToComplete()
		{
			foreach (var slot in OrdersProxy.Slots.Values)
			{
				// A slot qualifies when its State is 1 and the real store covers its needs; the
				// first match in the dictionary's iteration order is returned.
				if (slot != null && slot.State == 1 && resource.RealStore.check(slot.Order.Needs))
				{
					return slot;
				}
			}

			return null;
		}

		public List<model.orders.OrderStateModel> GetOrdersReadyToComplete()
		{
			// Stays null, not an empty list, when no slot qualifies.
			List<model.orders.OrderStateModel> result = null;
			foreach (var slot in OrdersProxy.Slots.Values)
			{
				if (slot != null && slot.State == 1 && resource.RealStore.check(slot.Order.Needs))
				{
					if (result == null)
					{
						result = new List<model.orders.OrderStateModel>();
					}
					result.Add(slot);
				}
			}

			return result;
		}

		public int DefineHeroInfo(int orderModuleId)
		{
			var useableHeroes = new List<model.orders.OrderHeroInfo>();
			var lastGeneratedHeroId = ProfileOptions.order_heroes.getValue(orderModuleId, -1);
			foreach (var hero in OrdersProxy.HeroInfos.Values)
			{
				// Heroes already stored for any module are excluded, including this module's
				// current hero, so a re-roll does not repeat it.
				if (hero.IsAccept() && !ProfileOptions.order_heroes.ContainsValue(hero.Id))
				{
					useableHeroes.Add(hero);
				}
			}

			if (useableHeroes.Count > 0)
			{
				var generatedId = Mat.RandomInt(0, useableHeroes.Count - 1);
				ProfileOptions.order_heroes.setValue(orderModuleId, useableHeroes[generatedId].Id);

				return useableHeroes[generatedId].Id;
			}

			// With no free hero, the previous id is kept if it still resolves; otherwise the first
			// hero is used, so HeroInfos must not be empty here.
			return OrdersProxy.GetHeroInfo(lastGeneratedHeroId, false) != null ? 
				lastGeneratedHeroId : 
				OrdersProxy.HeroInfos.Values.First().Id;
		}

		public model.orders.OrderHeroInfo GetHeroInfo(int orderModuleId)
		{
			var generatedHeroId = ProfileOptions.order_heroes.getValue(orderModuleId, -1);
			// The default -1 and stale ids both fail the lookup and trigger a new choice.
			if (OrdersProxy.GetHeroInfo(generatedHeroId, false) == null)
			{
				generatedHeroId = DefineHeroInfo(orderModuleId);
			}
			return OrdersProxy.GetHeroInfo(generatedHeroId, true);
		}

		public model.orders.OrderHeroInfo GetHeroInfoBySlotId(int slotId)
		{
			// The slot's Id is used as the order module id.
			return GetHeroInfo(OrdersProxy.GetSlot(slotId).Id);
		}
	}
}
