/*
 * While the behavior runs, server news pushes for the player's current clan are fed into the list,
 * and each clan update signal empties it.
 */
using Brirerix.modules.clan.data;
using Brirerix.net.bridge;
using Glib.behavior;
using Mivotix.Di;

namespace Brirerix.modules.clan.messages
{
	/// <summary>
	/// Collects the news of the player's clan while it plays; a change of clan clears them.
	/// </summary>
	public class Messages : Behavior
	{
		[Inject]
		public INetBridge_Clans srv;

		[Inject]
		public ClansMng clans;

		private MessageList _messages = new MessageList();

		public virtual MessageList messages => _messages;

		protected override void _start()
		{
			base._start();
			srv.NewsAddedClb.add(_onAdded);
			srv.NewsRemovedClb.add(_onRemoved);
			clans.stateInfo.clanUpdateSgn.add(_messages.clear);
		}

		protected override void _stop()
		{
			// The same method groups as in _start are removed, so after stop no push reaches the
			// list.
			srv.NewsAddedClb.remove(_onAdded);
			srv.NewsRemovedClb.remove(_onRemoved);
			clans.stateInfo.clanUpdateSgn.remove(_messages.clear);
			base._stop();
		}

		private void _onAdded(int clanId, ClanNews news)
		{
			// Pushes for any other clan id are dropped.
			if (clanId == clans.stateInfo.clanId)
				_messages.add(news);
		}

		private void _onRemoved(int clanId, int newsId)
		{
			if (clanId == clans.stateInfo.clanId)
				_messages.remove(newsId);
		}
	}
}
