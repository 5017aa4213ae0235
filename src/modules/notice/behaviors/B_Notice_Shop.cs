/*
 * On each level-up, updates the shop notices for every available good by comparing its purchase
 * limit at the previous level with the limit at the new level. validate requires that the good
 * sits in a shop tab and is available to buy.
 */
using UnityEngine;
using Brirerix.comps;
using Mivotix.Di;
using Brirerix.model.proxy;
using Brirerix.model.provider;

namespace Brirerix.modules.notice.behaviors
{
	public class B_Notice_Shop : B_Notice
	{
		[Inject]
		public SignalMng						signals;
		[Inject]
		public ShopProxyProvider				shopProxyProvider;
		[Inject]
		public ShopProxy						shopProxy;

		public B_Notice_Shop() : base(NoticeType.SHOP) {}
		protected override void _start()
		{
			base._start();
			signals.LEVEL_UP.add(_onLevelUp);
			_validateAll();
		}
		protected override void _stop()
		{
			signals.LEVEL_UP.remove(_onLevelUp);
			base._stop();
		}
		protected override bool validate(int targetID)
		{
			if (shopProxy.GetTabByGood(targetID) != null && shopProxyProvider.AvailableToBuy(targetID))
			{
				return true;
			}
			return false;
		}
		private void _onLevelUp(int level)
		{
			foreach (int id in shopProxyProvider.AvailableGoods)
			{
				int limit_prev = shopProxyProvider.LimitByLevel(id, level - 1);
				int limit_curr = shopProxyProvider.LimitByLevel(id, level);
				// If the good had no limit at the previous level, any old notice for it is dropped
				// and a fresh one is created.
				if (limit_prev <= 0)
				{
					noticeMng.removeAllNoticeBy(_type, id);
					createNotice(id);
				}
				else if (limit_curr > limit_prev)
				{
					// When the limit rises, the increase is added to the existing count. For
					// example, limits 2 then 5 with an existing count of 1 give a new notice with
					// count 4. A limit that stays the same or drops leaves the notice untouched.
					int count = limit_curr - limit_prev;
					NoticeData notice_data = noticeMng.getNoticeBy(_type, id);
					if (notice_data != null)
					{
						count += notice_data.count;
						deleteNotice(notice_data.uid);
					}
					createNotice(id, count);
				}
			}
		}
	}
}
