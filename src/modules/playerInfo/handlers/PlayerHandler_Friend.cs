/*
 * Extends the base visit with label, data, party and avatar setup, and undoes that setup on leave.
 */
using Brirerix.controller.balancer;
using Brirerix.modules.party;
using Brirerix.modules.playerInfo.com;
using Mivotix.Di;

namespace Brirerix.modules.playerInfo.handlers
{
	public class PlayerHandler_Friend : PlayerHandler_Base
	{
		[Inject]
		public IBalancerCmds balancer;
		[Inject]
		public PartyModule party;

		private FriendsLabelControl _labelHandler;

		public PlayerHandler_Friend()
		{
		}

		protected override void _initTask()
		{
			base._initTask();
			// A fresh label handler is created and injected for each visit.
			_labelHandler = new FriendsLabelControl();
			injector.InjectInto(_labelHandler);
			_labelHandler.init(_gid);
			// Commands run in the order added: the base commands first, then labels, data pack,
			// party and avatar.
			Comm_InitFriendsLabelControl comm_InitFriendsLabelControl = injector.GetInstance(typeof(Comm_InitFriendsLabelControl)) as Comm_InitFriendsLabelControl;
			(comm_InitFriendsLabelControl).gid = _gid;
			_comm.Add(comm_InitFriendsLabelControl);
			// The balancer is switched on while the sequence is being built, before any queued
			// command runs.
			balancer.ActivateBalancer(_gid);
			// Requests the player's data pack for five tags, with rewrite set.
			ComPlayer_GetDataPack comPlayer_GetDataPack = injector.GetInstance(typeof(ComPlayer_GetDataPack)) as ComPlayer_GetDataPack;
			(comPlayer_GetDataPack).gid = _gid;
			(comPlayer_GetDataPack).rewrite = true;
			(comPlayer_GetDataPack).tags.Add("public");
			(comPlayer_GetDataPack).tags.Add("clan");
			(comPlayer_GetDataPack).tags.Add("academy");
			(comPlayer_GetDataPack).tags.Add("hearts");
			(comPlayer_GetDataPack).tags.Add("reputation");
			_comm.Add(comPlayer_GetDataPack);
			Comm_InitFriendsParty comm_InitFriendsParty = injector.GetInstance(typeof(Comm_InitFriendsParty)) as Comm_InitFriendsParty;
			(comm_InitFriendsParty).gid = _gid;
			_comm.Add(comm_InitFriendsParty);
			Comm_InitFriendsAva comm_InitFriendsAva = injector.GetInstance(typeof(Comm_InitFriendsAva)) as Comm_InitFriendsAva;
			(comm_InitFriendsAva).gid = _gid;
			_comm.Add(comm_InitFriendsAva);
		}

		/// <summary>
		/// Removes the avatar, switches the balancer off and drops the party controllers and the
		/// player's friend labels. Only then does the base dispatch PLAYER_LEAVE.
		/// </summary>
		public override void leave()
		{
			Comm_RemoveFriendsAva comm_RemoveFriendsAva = injector.GetInstance(typeof(Comm_RemoveFriendsAva)) as Comm_RemoveFriendsAva;
			comm_RemoveFriendsAva.execute();
			balancer.DeactivateBalancer(_gid);
			if (party != null)
			{
				party.removeControllers(_gid);
			}
			if (_infoMng != null)
			{
				_infoMng.removeFriendLabels(_gid);
			}
			base.leave();
		}
	}
}
