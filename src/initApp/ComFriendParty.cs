/*
 * Asks the party net bridge to subscribe to the friend with the given gid, passes the returned
 * PartyInfo to PartyModule.initControl_Friends, and completes. reset detaches the pending
 * callback.
 */
using Glib.commands;
using Brirerix.modules.party;
using Brirerix.modules.party.data;
using Brirerix.net.bridge;
using org.osflash.signals;
using System;
using Mivotix.Di;

namespace Brirerix.initApp
{
	public class ComFriendParty : ProgressCommand
	{
		[Inject]
		public PartyModule party;
		[Inject]
		public INetBridge_Party srv;

		private int _gid;
		private Promise<int, PartyInfo> _request;

		public ComFriendParty(int gid)
		{
			_gid = gid;
		}

		public override void execute()
		{
			base.execute();

			_request = srv.UserAddSubscription(_gid);
			// addOnce makes the handler run at most once for this request.
			_request.addOnce(_user_addSubscriptionComplete);
		}

		private void _user_addSubscriptionComplete(int gid, PartyInfo info)
		{
			// The response must be for the gid that was requested. A mismatch throws an
			// ArgumentException naming both ids, and the command does not complete.
			if (gid != _gid)
			{
				throw new ArgumentException("received.gid!=target.gid! target.gid=" + _gid + " received.gid=" + gid);
			}

			party.initControl_Friends(_gid, info);
			_execute_complete();
		}

		/// <summary>
		/// Removing the handler makes a response that arrives after reset do nothing.
		/// </summary>
		public override void reset()
		{
			if (_request != null)
			{
				_request.remove(_user_addSubscriptionComplete);
				_request = null;
			}
            
			base.reset();
		}
	}
}
