using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.service;
using Mivotix.Di;

namespace Brirerix.gui.debug
{
	/// <summary>
	/// Cheat actions of the debug menus, sent through the service manager, which lets them pass
	/// only for a debug user holding a service key.
	/// </summary>
	public class AdminController
	{
		private const int MINUTE = 60;
		private const int HOUR = 60 * MINUTE;
		private const int DAY = 24 * HOUR;

		[Inject]
		public ServiceManager Service;
		[Inject]
		public IItemInfoProvider ItemInfoProvider;
		[Inject]
		public BrirerixObjectProxy BrirerixObjectProxy;

		// Items are "type/id/count": 0/0 is XP, 0/1 diamonds, 0/2 coins.
		public void AddCoins() { Service.addItems("0/2/100000"); }
		public void AddDiamonds() { Service.addItems("0/1/10000"); }
		public void AddXP1() { addXP(1); }
		public void AddXP10() { addXP(10); }
		public void AddXP100() { addXP(100); }
		public void AddXP1000() { addXP(1000); }
		public void AddXP10000() { addXP(10000); }

		private void addXP(int count)
		{
			Service.addItems("0/0/" + count);
		}

		public void LevelUp() { Service.levelUp(); }

		public void AddAllElements() { Service.giveAll(); }
		public void RemoveResources() { Service.removeAll(); }

		/// <summary>
		/// One card of every element.
		/// </summary>
		public void AddAllElementCards()
		{
			var cards = new List<ItemPoint>();
			foreach (ElementInfo info in ItemInfoProvider.InfoStore.elements.Values)
			{
				cards.Add(ItemUtils.card(info.Id, 1));
			}
			Service.addItems2(cards);
		}

		/// <summary>
		/// One of every map object, to place from the storage.
		/// </summary>
		public void AddAllObjects()
		{
			var objects = new List<ItemPoint>();
			foreach (ObjectInfo info in BrirerixObjectProxy.Objects)
			{
				objects.Add(ItemUtils.Struct(info.Id, 1));
			}
			Service.addItems2(objects);
		}

		/// <summary>
		/// Resources, then the ratings, which removeAll leaves.
		/// </summary>
		public void RemoveAllItems()
		{
			Service.removeAll();
			Service.removeAllRatings();
		}

		public void Future10Sec() { Service.toFuture(10); }
		public void Future1Min() { Service.toFuture(MINUTE); }
		public void Future10Min() { Service.toFuture(10 * MINUTE); }
		public void Future1Hour() { Service.toFuture(HOUR); }
		public void Future5Hour() { Service.toFuture(5 * HOUR); }
		public void Future1Day() { Service.toFuture(DAY); }
		public void Future1Week() { Service.toFuture(7 * DAY); }
		/// <summary>
		/// Fake moves only the local clock, not the server's.
		/// </summary>
		public void Future10MinuteFake() { Service.toFuture(10 * MINUTE, true); }
		public void Future1HourFake() { Service.toFuture(HOUR, true); }
	}
}
