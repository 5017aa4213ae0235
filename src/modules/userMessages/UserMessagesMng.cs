/*
 * Keeps one UMHandler per message uid, built from server state records matched against configured
 * UserMessagesInfo and view info. Records arrive first as the initial batch from srv.Init, and
 * later one at a time through srv.ReceivedClb; both go through _initHandler. Handlers created
 * before the module is Ready are queued and activated in Activate, and later ones are activated at
 * once. A handler that signals completion is destroyed and dropped from the map.
 */
using System.Collections.Generic;

using Mivotix.Di;

using Glib.utils;

using Brirerix.net.bridge;
using Brirerix.modules.userMessages.data;
using Brirerix.confs;
using Brirerix.model;

namespace Brirerix.modules.userMessages
{
	public class UserMessagesMng : Module
	{
		[Inject] public INetBridge_UserMessages srv;

		public Dictionary<int, UserMessagesInfo> infos = new Dictionary<int, UserMessagesInfo> ();
		public Dictionary<string, UserMessagesViewInfo_Base> viewInfo = new Dictionary<string, UserMessagesViewInfo_Base> ();
		private Dictionary<int, UMHandler> _messages = new Dictionary<int, UMHandler> ();
		private List<UMHandler> _messagesList = new List<UMHandler> ();

		public UserMessagesMng ()
		{
		}

		public virtual UserMessagesInfo getUserMessages (int id)
		{
			return infos.Get (id);
		}

		/// <summary>
		/// Looks up by the message part of the uid only, e.g. uid 30042 reads info 42.
		/// </summary>
		public virtual UserMessagesInfo getUserMessages_byUid (int uid)
		{
			int id = UserMessageUtils.messageId (uid);
			return infos.Get (id);
		}

		public override void Init ()
		{
			srv
				.Init ()
				.addOnce (_initComplete);

			srv.ReceivedClb
				.add(_initHandler);
		}

		private void _initComplete (List<UMStateInfo> messages)
		{
			foreach (UMStateInfo message in messages) {
				_initHandler (message);
			}

			initComplete ();
		}

		private void _initHandler (UMStateInfo stateInfo)
		{
			if (stateInfo == null) return;

			// Records whose message id has no configured info are skipped; viewInfo must hold
			// info.viewId or the indexer throws.
			UserMessagesInfo info = getUserMessages (stateInfo.messageId);
			if (info == null) return;

			UMHandler handler = new UMHandler ();
			handler.completeSgn.add(_onCompleted);

			injector.InjectInto (handler);

			handler.init (stateInfo, info, viewInfo [info.viewId]);
			UMHandler oldHandler;
			// A repeated uid replaces the earlier handler, which is destroyed and taken out of the
			// pending queue first.
			if (_messages.TryGetValue (stateInfo.messageUid, out oldHandler) && oldHandler != null) {
				oldHandler.destroy ();
				_messagesList.Remove (oldHandler);
			}
			_messages [stateInfo.messageUid] = handler;

			if (ModuleState == ModuleStates.Ready) {
				handler.activate ();
			} else {
				_messagesList.Add (handler);
			}
		}

		private void _onCompleted (int messageUid)
		{
			removeHandler (messageUid);
		}

		public override void Activate ()
		{
			foreach (UMHandler handler in _messagesList) {
				handler.activate ();
			}
			_messagesList.Clear ();
			base.Activate ();
		}

		public virtual void removeHandler (int messageUid)
		{
			UMHandler handler;
			_messages.TryGetValue (messageUid, out handler);
			if (handler != null) {
				handler.destroy ();
			}
			_messages.Remove (messageUid);
		}
	}
}
