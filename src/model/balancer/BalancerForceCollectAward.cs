using System.Collections.Generic;
using Brirerix.controller.drop;
using Brirerix.items;
using UnityEngine;

namespace Brirerix.model.balancer
{
	/// <summary>
	/// Collects a final award that has no free box slot for a price: the server opens its boxes
	/// at once and answers with the cost paid and the items got.
	/// </summary>
	public class BalancerForceCollectAward : BalancerCollectAward
	{
		private RectTransform _dropPosition;

		public BalancerForceCollectAward Init(int gid, int awardIndex, RectTransform dropPosition)
		{
			Init(gid, awardIndex);
			_dropPosition = dropPosition;
			return this;
		}

		public override void execute()
		{
			if (!canCollect()) return;
			_model.Locked = true;
			Srv.ForceGetAward(_model.Id, _awardIndex).addOnce(onAward);
		}

		private void onAward(ItemPoint cost, List<ItemPoint> items, int time, int skipId)
		{
			_model.Locked = false;
			if (cost != null)
			{
				ResourceCmds.Process(cost, true, true);
				DropCmds.Minus(new List<ItemPoint> { cost }, _dropPosition);
			}
			if (items != null && items.Count > 0)
			{
				ResourceCmds.Process(items, false, true);
				DropCmds.Plus(DropCallDataFactory.Plus(DropPlusCallTypes.OrderAward, items, _dropPosition));
			}
			onCollected(time, skipId);
		}
	}
}
