/*
 * Raises clan notices when a clan message arrives that is newer than the last viewed clan message
 * time in the profile options. Start waits once for the clan manager's ready signal, then
 * subscribes to the message list's add and remove signals and revalidates. Stop unsubscribes. Any
 * message removal clears every clan notice. validate ignores the target and returns true whenever
 * the message list is non-empty.
 */
using Mivotix.Di;
using Brirerix.modules.clan;
using Brirerix.modules.profileOptions;

namespace Brirerix.modules.notice.behaviors
{
	public class B_Notice_Clan : B_Notice
	{
		[Inject]
		public ClansMng						clanMng;
		[Inject]
		public ProfileOptions				profile;

		public B_Notice_Clan() : base(NoticeType.CLAN) {}
		protected override void _start()
		{
			base._start();
			clanMng.ReadySignal.addOnce(_onClansReady);
		}
		protected override void _stop()
		{
			clanMng.ReadySignal.remove(_onClansReady);
			// messages can still be null if the clan manager never became ready, and in that case
			// nothing was subscribed.
			if (clanMng.messages != null)
			{
				clanMng.messages.messages.ADD.remove(_onMessAdded);
				clanMng.messages.messages.REMOVE.remove(_onMessRemove);
			}
			base._stop();
		}
		protected override bool validate(int targetID)
		{
			if (clanMng.messages != null && clanMng.messages.messages.length > 0)
			{
				return true;
			}
			return false;
		}
		private void _onMessAdded(int id)
		{
			if (clanMng.messages.messages.getById(id).timestamp > profile.lastViewedClanMessage.valueInt)
			{
				createNotice();
			}
		}
		private void _onMessRemove(int id)
		{
			noticeMng.removeAllNoticeBy(_type);
		}
		private void _onClansReady()
		{
			clanMng.messages.messages.ADD.add(_onMessAdded);
			clanMng.messages.messages.REMOVE.add(_onMessRemove);
			_validateAll();
		}
	}
}
