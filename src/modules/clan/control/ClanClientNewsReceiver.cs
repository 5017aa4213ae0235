/*
 * Filters the clan news stored on the client. Incoming news passes _isValidate before it is
 * stored, and the stored list is rechecked on init and on every clan update. While the user is in
 * a clan, REQUEST_DECLINE items are dropped; outside a clan, CHANGE_STATUS items are dropped. Only
 * the newest CHANGE_STATUS item is kept. Each removal goes through ComClan_RemoveUserNews.
 */
using Mivotix.Di;
using Brirerix.modules.clan.data;
using Brirerix.net.bridge;
using Brirerix.modules.clan.com;

namespace Brirerix.modules.clan.control
{
	public class ClanClientNewsReceiver
	{
		[Inject]
		public IInjector injector;

		public ClansStateInfo stateInfo;
		public INetBridge_Clans srv;

		public ClanClientNewsReceiver()
		{
		}

		public virtual void init()
		{
			this.srv.ClientNewsAddedClb.add(this._newsAdded);
			this._validateNews();

			this.stateInfo.clanUpdateSgn.add(this._onClanIdChanged);
		}

		private void _onClanIdChanged()
		{
			this._validateNews();
		}
		
		private void _validateNews()
		{
			System.Collections.Generic.List<ClanClientNews> news = this.stateInfo.news.newsToVector;
			foreach(ClanClientNews n in news)
			{
				if(!this._isValidate(n))
				{
					this._removeNews(n);
				}
			}

			this._validateStatusNews();
		}

		private void _validateStatusNews()
		{
			System.Collections.Generic.List<ClanClientNews> list = this.stateInfo.news.getNewsByType(ClanClientNews.CHANGE_STATUS);
			// With zero or one status item there is nothing to trim.
			if(list == null || list.Count <= 1)
				return;
			// The comparer sorts newest first; for timestamps 5, 9 and 7 the order becomes 9, 7,
			// 5, and the items with 7 and 5 are removed. Items with equal timestamps have no
			// guaranteed order, because List.Sort is not stable.
			list.Sort(this._sortByTimestamp);
			for(int i = 1; i < list.Count; i++)
			{
				this._removeNews(list[i]);
			}
		}

		private int _sortByTimestamp(ClanClientNews a, ClanClientNews b)
		{
			if(a.timestamp > b.timestamp)
			{
				return -1;
			}
			if(a.timestamp < b.timestamp)
			{
				return 1;
			}
			return 0;
		}

		private bool _isValidate(ClanClientNews news)
		{
			if(this.stateInfo.inClan)
			{
				if(news.type == ClanClientNews.REQUEST_DECLINE)
					return false;
			}
			else
			{
				if(news.type == ClanClientNews.CHANGE_STATUS)
					return false;
			}

			return true;
		}

		private void _newsAdded(ClanClientNews news)
		{
			if(this._isValidate(news))
			{
				this.stateInfo.news.addNews(news);

				// Adding a status item may leave two of them, so the older ones are trimmed right
				// away.
				if(news.type == ClanClientNews.CHANGE_STATUS)
					this._validateStatusNews();
			}
			else
			{
				// Rejected news was never added to the store, so isCurrent is passed as false.
				this._removeNews(news, false);
			}
		}

		private void _removeNews(ClanClientNews news, bool isCurrent = true)
		{
			ComClan_RemoveUserNews cmd = this.injector.GetInstance(typeof(ComClan_RemoveUserNews)) as ComClan_RemoveUserNews;
			cmd.newsId = news.newsId;
			cmd.isCurrent = isCurrent;
			cmd.execute();
		}

	}
}
