/*
 * Tracks clan invites received by the client. Server callbacks add or remove invites in the shared
 * state, and every existing invite is rechecked on init and on each clan update. The validity test
 * depends only on clan membership, so once the user is in a clan every stored invite is declined
 * by id with ComClan_DeclineInvite. An invite that arrives while the user is in a clan is never
 * stored; it is declined at once through ComClan_DeclineInvite_Base, which receives the invite
 * object itself.
 */
using Mivotix.Di;
using Brirerix.modules.clan.data;
using Brirerix.net.bridge;
using Brirerix.modules.clan.com;
using Brirerix.net;

namespace Brirerix.modules.clan.control
{
	public class ClanClientInvitesReceiver
	{
		[Inject]
		public IInjector injector;
		[Inject]
		public IServerTime serverTime;

		public ClansStateInfo stateInfo;
		public INetBridge_Clans srv;

		public ClanClientInvitesReceiver()
		{
		}

		public virtual void init()
		{
			this.srv.ClientInviteAddedClb.add(this._invitesAdded);
			this.srv.ClientInviteRemovedClb.add(this._invitesRemoved);

			// Invites already in the state are checked before the clan-update listener is
			// attached, so they are not missed on startup.
			this._validate();

			this.stateInfo.clanUpdateSgn.add(this._onClanIdChanged);
		}

		private void _onClanIdChanged()
		{
			this._validate();
		}


		private void _validate()
		{
			System.Collections.Generic.List<ClanClientInvite> invites = this.stateInfo.invites.invitesToVector;
			foreach(ClanClientInvite invite in invites)
			{
				if(!this._isValidated(invite))
				{
					this._declineInvite(invite);
				}
			}
		}

		private bool _isValidated(ClanClientInvite invite)
		{
			// The invite argument is not consulted; validity is purely "user is not in a clan".
			return !this.stateInfo.inClan;
		}



		private void _declineInvite(ClanClientInvite clientInvite)
		{
			ComClan_DeclineInvite cmd = this.injector.GetInstance(typeof(ComClan_DeclineInvite)) as ComClan_DeclineInvite;
			cmd.inviteId = clientInvite.inviteId;
			cmd.execute();
		}

		private void _invitesRemoved(int clanId, int inviteId)
		{
			this.stateInfo.invites.removeInvite(inviteId);
		}

		private void _invitesAdded(int clanId, int inviteId)
		{
			ClanClientInvite clientInvite = new ClanClientInvite();
			clientInvite.clanId = clanId;
			clientInvite.inviteId = inviteId;
			// The timestamp records server time at the moment the client received the invite, not
			// a value sent with the invite.
			clientInvite.timestamp = this.serverTime.CurrentTime;

			if(this._isValidated(clientInvite))
			{
				this.stateInfo.invites.addInvite(clientInvite);
			}
			else
			{
				ComClan_DeclineInvite_Base cmd = this.injector.GetInstance(typeof(ComClan_DeclineInvite_Base)) as ComClan_DeclineInvite_Base;
				cmd.invite = clientInvite;
				cmd.execute();
			}
		}
	}
}
