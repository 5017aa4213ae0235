/*
 * Keeps clan news entries keyed by news id. Additions and removals go through private helpers that
 * fire ADDED/REMOVED with the news id when those signals exist; the public wrappers then call
 * _dispatchUpdate. _updateData adds and removes entries to match another instance's ids, and
 * _fromBuffer fills the dictionary without signals.
 */
using System.Collections.Generic;
using Glib.utils;
using org.osflash.signals;

namespace Brirerix.modules.clan.data
{
   public class ClanData_News : ClanData_Base
   {
      public ClanData_News() { }

      private Dictionary<int, ClanNews> _news = new Dictionary<int, ClanNews>();


      /// <summary>
      /// Backing fields for the lazily created ADDED and REMOVED signals.
      /// </summary>
      private Signal<int> _ADDED;
		public virtual Signal<int> REMOVED
		{
			get
			{
				if (_REMOVED == null) _REMOVED = new Signal<int>();
				return _REMOVED;
			}
		}


		private Signal<int> _REMOVED;
		public virtual Signal<int> ADDED
      {
         get
         {
            if (_ADDED == null) _ADDED = new Signal<int>();
            return this._ADDED;
         }
      }

      public virtual Dictionary<int, ClanNews> news
      {
         get { return _news; }
      }

      protected override void _fromBuffer(ByteArray buffer)
      {
			base._fromBuffer(buffer);
			// Layout: short count, then per entry an int id, int gid, a byte type and an int
			// timestamp.
			int size = buffer.ReadShort();
			for (int i = size; i > 0; i--)
			{
				ClanNews news = new ClanNews();
				news.newsId = buffer.ReadInt();
				news.gid = buffer.ReadInt();
				news.type = buffer.ReadByte();
				news.timestamp = buffer.ReadInt();
				_news[news.newsId] = news;
			}
      }

      public virtual List<ClanNews> newsToVector()
      {
			List<ClanNews> list = new List<ClanNews>();
			foreach (ClanNews news in _news.Values)
			{
				list.Add(news);
			}
			return list;
      }

      public virtual ClanNews getNews(int newsId)
      {
         return _news.Get(newsId);
      }

      /// <summary>
      /// Skips null values and returns the first entry by gid in enumeration order.
      /// </summary>
      public virtual ClanNews getNews_byGid(int gid)
      {
		      foreach (ClanNews item in _news.Values)
		      {
			      if (item != null && item.gid == gid)
				      return item;
		      }
		      return null;
      }

	   public virtual void removeNews(int newsId)
	   {
		   if (_removeNews(newsId))
		   {
			   _dispatchUpdate();
		   }
	   }

	   private bool _removeNews(int newsId)
      {
			if (!_news.ContainsKey(newsId)) return false;
			_news.Remove(newsId);
			if (_REMOVED != null)
			{
				_REMOVED.dispatch(newsId);
			}
			return true;
      }

      
      public virtual void addNews(ClanNews news)
      {
         if (_addNews(news))
         {
            _dispatchUpdate();
         }
      }

      /// <summary>
      /// A repeated newsId overwrites the stored entry and still fires ADDED.
      /// </summary>
      private bool _addNews(ClanNews news)
      {
         if(news == null) return false;
         _news[news.newsId] = news;
         if(_ADDED != null)
         {
            _ADDED.dispatch(news.newsId);
         }
         return true;
      }

      protected override void _updateData(ClanData_Base clanData)
      {
         base._updateData(clanData);
         var data = clanData as ClanData_News;
         if(data == null) return;

         // A copied list is walked because _removeNews changes _news.
         var list = this.newsToVector();
         foreach (ClanNews news in list)
         {
            // An entry counts as missing when the other instance's getNews returns null for its
            // id.
            if (data.getNews(news.newsId) == null)
            {
               _removeNews(news.newsId);
            }
         }

         foreach (ClanNews news in data._news.Values)
         {
            // Entries already held by id are not replaced, so changed fields in the source stay
            // unapplied.
            if (this.getNews(news.newsId) == null)
            {
               _addNews(news);
            }
         }
      }

   }
}
