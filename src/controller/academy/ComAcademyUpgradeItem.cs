/*
 * Upgrades one academy card. execute stops when the academy is inactive, the item is locked or has
 * no next level, and shows a floating message when the player lacks the cards; otherwise the
 * resource commands check and buy the total price. On acceptance, the command locks the item,
 * sends the request with a synchronizer callback, and applies the upgrade locally at once.
 */
using System.Collections.Generic;
using Brirerix.controller.drop;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.academy;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Glib.utils.commands;
using UnityEngine;

namespace Brirerix.controller.academy
{
	public class ComAcademyUpgradeItem : Command
	{
		[Mivotix.Di.Inject]
		public AcademyProxy AcademyProxy;
		[Mivotix.Di.Inject]
		public INetBridge_Academy Srv;
		[Mivotix.Di.Inject]
		public IResourceCmds ResourceCmds;
		[Mivotix.Di.Inject]
		public IDropCmds DropCmds;
		[Mivotix.Di.Inject]
		public AcademySignals Signals;
		[Mivotix.Di.Inject]
		public ResourceProxy ResourceProxy;
		[Mivotix.Di.Inject]
		public FlyMessageCmds FlyMessageCmds;
        [Mivotix.Di.Inject]
        public IAcademyCmds AcademyCmds;
		[Mivotix.Di.Inject]
		public ServerSynchronizer ServerSynchronizer;

		int _itemId;
		AcademyItemInfo _itemInfo;
		List<ItemPoint> _cost;
		ItemPoint _diamonds;
		RectTransform _position;

		public ComAcademyUpgradeItem Init(int itemId, RectTransform position = null)
		{
			_itemId = itemId;
			_position = position;

			return this;
		}

		public override void execute()
		{
			base.execute();

			if (!AcademyProxy.IsActive)
			{
				return;
			}

			if (AcademyProxy.IsItemLocked(_itemId))
			{
				return;
			}

			_itemInfo = AcademyProxy.GetItemInfo(_itemId, true);
			int level = AcademyProxy.GetItemLevel(_itemId);

			// No entry for the next level means the card cannot be upgraded further.
			if (AcademyProxy.GetUpgradeLevelInfo(_itemInfo.UpgradeId, level + 1) == null)
			{
				return;
			}

			if (!ResourceProxy.RealStore.check(AcademyProxy.GetCardUpgradePrice(_itemId)))
			{
				TextData textData = new TextData() { TextLink = "CardAcademy.HaveNotCards", BundleKey = "UI" };
				// The message appears at the tapped card when a position was given, otherwise at
				// the origin.
				if (_position != null)
				{
					FlyMessageCmds.FlyMessage(textData, _position, 1f);
				}
				else {
					FlyMessageCmds.FlyMessage(textData, Vector3.zero, 1f);
				}
				return;
			}

			_diamonds = AcademyProxy.GetResUpgradePrice(_itemId);
			_cost = AcademyProxy.GetTotalUpgradePrice(_itemId);
			ResourceCmds.CheckAndBuy(_cost, NERTypes.ACADEMY_UPGRADE, resourceAccept, null);
		}

		void resourceAccept()
		{
			// Checked again at confirmation, so two confirmations cannot both upgrade a locked
			// item.
			if (AcademyProxy.IsItemLocked(_itemId))
			{
				return;
			}

			AcademyProxy.LockItem(_itemId);
			Srv.GetUpgrade(_itemId).addOnce(ServerSynchronizer.SynchAcademyUpgradeItem(_itemId));
			// requestComplete runs right away with success and unlocks the item in the same call;
			// the server reply goes to the synchronizer instead.
			requestComplete(true);
		}

		void requestComplete(bool isAccess)
		{
			AcademyProxy.UnlockItem(_itemId);
			if (!isAccess)
			{
				return;
			}

			AcademyItemStateModel model = AcademyProxy.GetItemStateModel(_itemId, false);
			int currentOrder = 0;
			// A card without a state model is created at its initial Level and counts from an
			// order bonus of zero; an existing card gains one level.
			if (model == null)
			{
				model = new AcademyItemStateModel()
				{
					ItemId = _itemId,
				};
				AcademyProxy.ItemStateModels[_itemId] = model;
			}
			else
			{
				AcademyUpgradeLevelInfo levelInfoCurrent =
					AcademyProxy.GetUpgradeLevelInfo(_itemInfo.UpgradeId, model.Level);
				currentOrder = levelInfoCurrent.GetBonus("order");
				model.Level++;
			}

			AcademyUpgradeLevelInfo levelInfoNext = AcademyProxy.GetUpgradeLevelInfo(_itemInfo.UpgradeId, model.Level);
			int nextOrder = levelInfoNext.GetBonus("order");
			// Only the difference is added. Example: bonus 3 at level 1 and 5 at level 2 adds 2
			// stars.
			AcademyProxy.GettedStars += nextOrder - currentOrder;
			ResourceCmds.Process(_cost, true, true);
			if (_position != null)
			{
				DropCmds.Minus(new List<ItemPoint>() { _diamonds }, _position);
			}
			else
			{
				DropCmds.Minus(new List<ItemPoint>() { _diamonds });
			}
            AcademyCmds.ShowHeart(nextOrder - currentOrder);

		    Signals.ItemUpgraded.dispatch(_itemId);

			// The level is recalculated from the new total; a change opens the level window as a
			// new level and dispatches LevelChanged.
			int newLevel = AcademyUtils.CurrentLevel(AcademyProxy.GettedStars, AcademyProxy);
			if (newLevel != AcademyProxy.Level)
			{
				AcademyProxy.Level = newLevel;
                AcademyCmds.ShowLevel(true);
				Signals.LevelChanged.dispatch();
			}
		}
	}
}
