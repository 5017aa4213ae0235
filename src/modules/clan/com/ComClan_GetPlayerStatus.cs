/*
 * Reports the player's status inside their clan. If the clan module isn't Ready or the player
 * isn't in a clan, it sets inClan to false and ends with OUT_ERROR. Otherwise it loads the clan's
 * ClanData_UserStatus and reads the entry for the player's gid into status.
 */
using Glib.utils.commands;
using Brirerix.modules.clan.data;
using Mivotix.Di;
using Brirerix.userData;
namespace Brirerix.modules.clan.com
{
	public class ComClan_GetPlayerStatus : AsyncCommand
	{
		[Inject]
		public ClansMng clans;
		[Inject]
		public IInjector injector;
		[Inject]
		public UserProxy UserProxy;

		public int status;
		public bool inClan;

		private ComClan_GetData _com;

		public ComClan_GetPlayerStatus() : base()
		{ }

		override public void execute()
		{
			base.execute();
            if (clans.ModuleState != ModuleStates.Ready || clans.stateInfo.inClan == false)
            {
				
				inClan = false;
                _execute_complete(OUT_ERROR);
                return;
            }
			
			inClan = true;
			_com = injector.GetInstance(typeof(ComClan_GetData)) as ComClan_GetData;
			_com.clanId = clans.stateInfo.clanId;
			_com.dataClass = typeof(ClanData_UserStatus);
			_com.Out.addOnce(_onDataGetted);
			_com.execute();
		}

		private void _onDataGetted(string key)
		{
			// This needs both the OUT_COMPLETE key and non-null data; otherwise it ends with
			// OUT_ERROR while inClan stays true.
			if(key == OUT_COMPLETE && _com.clanData != null)
			{
				status = (_com.clanData as ClanData_UserStatus).getUserStatus(UserProxy.Gid);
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
