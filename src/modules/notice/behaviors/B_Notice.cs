/*
 * Behavior base that creates and prunes notices of one type code through NoticeManager.
 * createNotice adds a NoticeData with type, count and target only when validate accepts the
 * target. _validateAll deletes the notices of this type whose targets fail validate.
 */
using System.Collections.Generic;

using Glib.behavior;
using Mivotix.Di;

namespace Brirerix.modules.notice.behaviors
{
	public class B_Notice : Behavior
	{
		[Inject] public NoticeManager noticeMng;
		
		protected int _type;
		
		public B_Notice(int type)
		{
			_type = type;
		}
		
		protected override void _start()
		{
			base._start();
		}
		
		protected virtual bool validate(int targetID)
		{
			// The default accepts every target, so _validateAll deletes nothing unless a subclass
			// narrows the check.
			return true;
		}
		
		protected virtual void createNotice(int targetID = 0, int count = 0)
		{
			if(validate(targetID))
			{
				NoticeData noticeData = new NoticeData();
				noticeData.type = _type;
				noticeData.count = count;
				noticeData.targetId = targetID;
				noticeMng.addNotice(noticeData);
			}
		}
		
		protected virtual void deleteNotice(int uid = 0, bool @global = true)
		{
			noticeMng.removeNotice(uid, @global);
		}
		
		protected virtual void _validateAll()
		{
			Dictionary<int, NoticeData> list = noticeMng.getNoticeList(_type);
			foreach (NoticeData noticeData in list.Values)
			{
				if(!validate(noticeData.targetId))
				{
					deleteNotice(noticeData.uid);
				}
			}
		}
	}
}
