/*
 * Declines a clan status transition aimed at the player. Validation requires transition.targetGid
 * to equal the player's gid. _execute then loads the clan's ClanData_UserStatus. TransitionDecline
 * is sent only if that data still holds the transition, and the server's answer maps to
 * OUT_COMPLETE or OUT_ERROR.
 */
using Glib.utils.commands;
using Brirerix.modules.clan.data;
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
	public class ComClan_DeclineTransition : ComClanIsClanned
	{
		[Inject]
		public INetBridge_Clans srv;

		[Inject]
		public IInjector injector;
		
		[Inject]
		public UserProxy UserProxy;

		public ClanUserStatus_Transition transition;

		private ComClan_GetData _com;

		public ComClan_DeclineTransition() : base()
		{ }

		override protected void _execute()
		{
			_com = injector.GetInstance(typeof(ComClan_GetData)) as ComClan_GetData;
			_com.clanId = clans.stateInfo.clanId;
			_com.dataClass = typeof(ClanData_UserStatus);
			_com.Out.addOnce(_dataInit);
			_com.execute();
		}

		override protected bool _isValidate()
		{
			bool isValid = base._isValidate();
			if (isValid == false)
				return false;

			// A player can only decline transitions addressed to themselves.
			if(transition.targetGid != UserProxy.Gid)
			{
				return false;
			}

			return true;
		}

		private void _dataInit(string key)
		{
			ClanData_UserStatus data = _com.clanData as ClanData_UserStatus;
			// Missing data, or a transition no longer listed, ends with OUT_ERROR without a server
			// call.
			if(data == null || data.hasTransition(transition) == false)
			{
				_execute_complete(OUT_ERROR);
			}
			else
			{
				srv.TransitionDecline(clans.stateInfo.clanId, transition).addOnce(_accepted);
			}
		}

		private void _accepted(bool isAccess)
		{
			if(in_proccess == false)
				return;

			if(isAccess)
			{
				_execute_complete();
			}
			else
			{
				_execute_complete(OUT_ERROR);
			}
		}

		override public void reset()
		{
			base.reset();

			if (_com != null)
			{
				_com.reset();
			}
			_com = null;
		}
	}

}
