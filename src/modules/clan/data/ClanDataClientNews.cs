using System.Collections.Generic;
using org.osflash.signals;

namespace Brirerix.modules.clan.data
{
	/// <summary>
	/// The player's own clan news items keyed by newsId; ADD and REMOVE carry the newsId.
	/// </summary>
	public class ClanDataClientNews
	{
		public Signal<int> ADD = new Signal<int>();
		public Signal<int> REMOVE = new Signal<int>();

		private Dictionary<int, ClanClientNews> _news = new Dictionary<int, ClanClientNews>();

		public virtual Dictionary<int, ClanClientNews> news
		{
			get { return _news; }
		}

		/// <summary>A copy, so callers may remove while walking it.</summary>
		public virtual List<ClanClientNews> newsToVector
		{
			get { return new List<ClanClientNews>(_news.Values); }
		}

		public virtual ClanClientNews getNews(int newsId)
		{
			ClanClientNews item;
			return _news.TryGetValue(newsId, out item) ? item : null;
		}

		/// <summary>
		/// Replaces an entry with the same id; null is ignored.
		/// </summary>
		public virtual void addNews(ClanClientNews item)
		{
			if (item == null)
				return;
			_news[item.newsId] = item;
			ADD.dispatch(item.newsId);
		}

		/// <summary>
		/// REMOVE fires only when the id was present.
		/// </summary>
		public virtual bool removeNews(int newsId)
		{
			if (!_news.Remove(newsId))
				return false;
			REMOVE.dispatch(newsId);
			return true;
		}

		public virtual List<ClanClientNews> getNewsByType(int type)
		{
			List<ClanClientNews> list = new List<ClanClientNews>();
			foreach (ClanClientNews item in _news.Values)
			{
				if (item.type == type)
					list.Add(item);
			}
			return list;
		}
	}
}
