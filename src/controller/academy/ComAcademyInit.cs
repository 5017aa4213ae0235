/*
 * Loads academy state from the server and dispatches Inited when the reply arrives, whether or not
 * the academy is active. For an active academy it stores the activation time, box count and item
 * states, adds each item's order bonus to GettedStars and derives the level from that total.
 */
using System.Collections.Generic;
using Brirerix.model.academy;
using Brirerix.model.proxy;
using Brirerix.net.bridge;
using Glib.utils.commands;

namespace Brirerix.controller.academy
{
	public class ComAcademyInit : Command
	{
		[Mivotix.Di.Inject]
		public AcademyProxy Proxy;
		[Mivotix.Di.Inject]
		public INetBridge_Academy Srv;
		[Mivotix.Di.Inject]
		public AcademySignals Signals;

		public override void execute()
		{
			base.execute();

			Srv.Init().addOnce(requestComplete);
		}

		void requestComplete(bool isActive, int timestampActivate, int boxOpenCount, List<AcademyItemStateModel> items)
		{
			Proxy.IsActive = isActive;
			if (isActive)
			{
				Proxy.TimestampActivate = timestampActivate;
				Proxy.BoxOpenCount = boxOpenCount;
				if (items != null
				    && items.Count > 0)
				{
					foreach (AcademyItemStateModel item in items)
					{
						Proxy.ItemStateModels[item.ItemId] = item;
						AcademyUpgradeLevelInfo levelInfo = Proxy.GetUpgradeLevelInfo(Proxy.GetItemInfo(item.ItemId, true).UpgradeId, item.Level);
						// Adds onto the existing total, so it depends on GettedStars starting from
						// zero.
						Proxy.GettedStars += levelInfo.GetBonus("order");
					}
				}

				Proxy.Level = AcademyUtils.CurrentLevel(Proxy.GettedStars, Proxy);
			}

			Signals.Inited.dispatch();
		}
	}
}
