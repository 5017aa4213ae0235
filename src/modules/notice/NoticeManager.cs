/*
 * Keeps the client's notices in a dictionary keyed by uid, mirrors adds and removes to the server
 * bridge, and announces each local change through the ADD and REMOVE signals. Init asks the bridge
 * for the stored list. When that list arrives, each entry is added locally without calling the
 * server, the notice behaviors are built, injected and initialised, and only then is InitComplete
 * called. Activate starts the behavior composite. The query methods treat a negative type or
 * target id as "any".
 */
using System.Collections.Generic;
using Brirerix.modules.notice;
using Brirerix.net.bridge;
using Glib.behavior;
using Brirerix.modules.notice.behaviors;
using Mivotix.Di;
using Glib.utils;

namespace Brirerix.modules.notice
{
	public class NoticeManager : GameModule
	{
		[Inject]
		public IInjector						injector;
		[Inject]
		public INetBridge_Notice				srv;
		public org.osflash.signals.Signal<NoticeData>
												ADD									= new org.osflash.signals.Signal<NoticeData>();

		public org.osflash.signals.Signal<NoticeData>
												REMOVE								= new org.osflash.signals.Signal<NoticeData>();

		private Dictionary<int, NoticeData>
												_noticeList							= new Dictionary<int, NoticeData>();

		/// <summary>
		/// Replaced by a fresh composite in _init once the server list has loaded.
		/// </summary>
		private B_Composite						_behList							= new B_Composite(null);

		public override void Init()
		{
			base.Init();
			srv.Init().addOnce(_init);
		}
		public override void Activate()
		{
			base.Activate();
			_behList.play();
		}
		public virtual void addNotice(NoticeData notice)
		{
			// A notice whose uid is already stored is ignored, and the server is not told about
			// it.
			if (getNotice(notice.uid) != null)
			{
				return;
			}
			// The server is told first, and then the local add stores the notice and dispatches
			// ADD.
			srv.Add(notice);
			_addNotice(notice);
		}
		/// <summary>
		/// noticeId is the uid. With global false the notice leaves only the local list, and an
		/// unknown id does nothing.
		/// </summary>
		public virtual void removeNotice(int noticeId, bool global)
		{
			if (getNotice(noticeId) != null)
			{
				if (global)
				{
					srv.Remove(noticeId);
				}
				_removeNotice(noticeId);
			}
		}

		public void removeNotice(int noticeId)
		{
			removeNotice(noticeId, true);
		}
		public virtual void removeNoticeByType(int type, bool global)
		{
			// The loop runs over the separate dictionary that _getListByType builds, so removing
			// entries from _noticeList inside it does not disturb the enumeration.
			foreach (NoticeData notice in _getListByType(type).Values)
			{
				if (notice.type == type)
				{
					removeNotice(notice.uid, global);
				}
			}
		}

		public void removeNoticeByType(int type)
		{
			removeNoticeByType(type, true);
		}
		public virtual void removeAllNoticeBy(int type, int target_id, bool global)
		{
			// getAllNoticeBy always returns a new list, possibly empty, so removing while
			// iterating it is fine.
			List<NoticeData> notices = getAllNoticeBy(type, target_id);
			if (notices != null)
			{
				for (int i = 0; i < notices.Count; i++)
				{
					NoticeData notice = notices[i];
					removeNotice(notice.uid, global);
				}
			}
		}

		public void removeAllNoticeBy()
		{
			// Passing -1 for both filters matches, and so removes, every notice.
			removeAllNoticeBy(-1, -1, true);
		}

		public void removeAllNoticeBy(int type)
		{
			removeAllNoticeBy(type, -1, true);
		}

		public void removeAllNoticeBy(int type, int target_id)
		{
			removeAllNoticeBy(type, target_id, true);
		}
		/// <summary>
		/// Callers treat a null result as "no notice with this uid".
		/// </summary>
		public virtual NoticeData getNotice(int uid)
		{
			return _noticeList.Get(uid);
		}
		/// <summary>
		/// For type 0 or above this returns a new filtered dictionary. For a negative type it
		/// returns the manager's own live dictionary, so any changes the caller makes affect the
		/// manager.
		/// </summary>
		public virtual Dictionary<int, NoticeData> getNoticeList(int type)
		{
			if (type >= 0)
			{
				return _getListByType(type);
			}
			return _noticeList;
		}

		public Dictionary<int, NoticeData> getNoticeList()
		{
			return getNoticeList(-1);
		}
		/// <summary>
		/// Returns the first match in dictionary enumeration order, which is not a defined order,
		/// so with several matches any one of them may come back.
		/// </summary>
		public virtual NoticeData getNoticeBy(int type, int target_id)
		{
			foreach (NoticeData notice in _noticeList.Values)
			{
				if (type < 0 || notice.type == type)
				{
					if (target_id < 0 || notice.targetId == target_id)
					{
						return notice;
					}
				}
			}
			return null;
		}

		public NoticeData getNoticeBy()
		{
			return getNoticeBy(-1, -1);
		}

		public NoticeData getNoticeBy(int type)
		{
			return getNoticeBy(type, -1);
		}
		public virtual List<NoticeData> getAllNoticeBy(int type, int target_id)
		{
			List<NoticeData> result = new List<NoticeData>();
			foreach (NoticeData notice in _noticeList.Values)
			{
				if (type < 0 || notice.type == type)
				{
					if (target_id < 0 || notice.targetId == target_id)
					{
						result.Add(notice);
					}
				}
			}
			return result;
		}

		public List<NoticeData> getAllNoticeBy()
		{
			return getAllNoticeBy(-1, -1);
		}

		public List<NoticeData> getAllNoticeBy(int type)
		{
			return getAllNoticeBy(type, -1);
		}
		private void _init(List<NoticeData> notice_list)
		{
			// Notices loaded from the server are added only locally, because the server already
			// holds them.
			foreach (NoticeData notice in notice_list)
			{
				_addNotice(notice);
			}

			// The behaviors are built only after the loaded notices are in the list.
			_behList = new B_Composite(null);
			injector.InjectInto(_behList);
			_behList.add(new B_Notice_Academy());
			_behList.add(new B_Notice_Clan());
			_behList.add(new B_Notice_Rep());
			_behList.add(new B_Notice_Shop());
			_behList.init();
			InitComplete();
		}
		private void _onNoticeRemoved(int noticeId, bool isAccess)
		{
			if (isAccess)
			{
				_removeNotice(noticeId);
			}
		}
		private void _removeNotice(int noticeId)
		{
			NoticeData notice = getNotice(noticeId);
			if (notice != null)
			{
				_noticeList.Remove(noticeId);
				REMOVE.dispatch(notice);
			}
		}
		private void _onNoticeAdded(NoticeData notice, bool isAccess)
		{
			if (isAccess)
			{
				_addNotice(notice);
			}
		}
		/// <summary>
		/// With replace true an existing uid is overwritten and ADD is dispatched again. With
		/// replace false a duplicate is skipped silently.
		/// </summary>
		private void _addNotice(NoticeData notice, bool replace)
		{
			if (getNotice(notice.uid) != null && replace == false)
			{
				return;
			}
			_noticeList[notice.uid] = notice;
			ADD.dispatch(notice);
		}

		private void _addNotice(NoticeData notice)
		{
			_addNotice(notice, false);
		}
		private Dictionary<int, NoticeData> _getListByType(int type)
		{
			Dictionary<int, NoticeData> result = new Dictionary<int, NoticeData>();
			foreach (NoticeData notice in _noticeList.Values)
			{
				if (notice.type == type)
				{
					result[notice.uid] = notice;
				}
			}
			return result;
		}
	}
}
