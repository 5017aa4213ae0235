/*
 * Holds the clan news by newsId and reports every change by id through ADD and REMOVE.
 */
using System.Collections.Generic;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.modules.clan.messages
{
	/// <summary>
	/// The clan's messages by id; ADD and REMOVE carry the id.
	/// </summary>
	public class MessageList
	{
		public Signal<int> ADD = new Signal<int>();
		public Signal<int> REMOVE = new Signal<int>();

		private Dictionary<int, ClanNews> _items = new Dictionary<int, ClanNews>();

		public virtual int length => _items.Count;

		public virtual ClanNews getById(int id)
		{
			ClanNews item;
			return _items.TryGetValue(id, out item) ? item : null;
		}

		public virtual void add(ClanNews item)
		{
			// A repeated id replaces the entry, and ADD fires again.
			_items[item.newsId] = item;
			ADD.dispatch(item.newsId);
		}

		public virtual void remove(int id)
		{
			if (_items.Remove(id))
				REMOVE.dispatch(id);
		}

		public virtual void clear()
		{
			// Walks a copy of the keys so that remove can change the dictionary, and each entry
			// gets its own REMOVE.
			foreach (int id in new List<int>(_items.Keys))
				remove(id);
		}
	}
}
