/*
 * Changes another member's clan status or rank, but only when the player holds MANAGER status. It
 * first loads the clan's ClanData_UserStatus through ComClan_GetData and checks the player's own
 * entry. Then, by status.type, it either runs ComClan_SetStatus with status.id, or runs
 * ComClan_SetRank after setting an existing non-NONE status of the target to NONE. The finishing
 * child's isAccess is copied out, and its completion key becomes this command's result. reset
 * resets and drops every child command it created.
 */
using Glib.utils.commands;
using Brirerix.items;
using Brirerix.modules.clan.data;
using Brirerix.net;   
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;                       

namespace Brirerix.modules.clan.com
{
	public class ComClan_ChangeStatus : ComClanIsClanned
	{
		[Inject]
		public IInjector injector;

		[Inject]
		public UserProxy UserProxy;                          

		/// <summary>
		/// Gid of the member being changed; it is passed on as targetGid or gid to the child
		/// commands.
		/// </summary>
		public int gid;
		public ClanStatusItem status;
		public bool isAccess;

		private ComClan_GetData _getData;
		private ComClan_SetStatus _setStatus;
		private ComClan_SetRank _setRank;

		public ComClan_ChangeStatus() : base()
		{
		}

		override protected void _execute()
		{
			_getData = injector.GetInstance(typeof(ComClan_GetData)) as ComClan_GetData;
			_getData.clanId = clans.stateInfo.clanId;
			_getData.dataClass = typeof(ClanData_UserStatus);
			_getData.Out.addOnce(_onStatusGetted);
			_getData.execute();
		}

		override protected bool _isValidate()
		{
			bool isValid = base._isValidate();
			if(isValid == false)
			{
				return false;
			}

			// status must be set, since _onStatusGetted reads both status.type and status.id.
			if (status == null)
			{
				return false;
			}

			return true;
		}

		private void _onStatusGetted(string key)
		{
			ClanData_UserStatus userStatus = _getData.clanData as ClanData_UserStatus;

			// A missing status record, or a player who isn't MANAGER, ends with OUT_ERROR before
			// any server-side command runs.
			if (userStatus == null || userStatus.getUserStatus(UserProxy.Gid) != ClanUserStatus.MANAGER)
			{
				_execute_complete(OUT_ERROR);
			}
			else
			{
				// Only the RANK and STATUS types start a child command; for any other type nothing
				// further runs from here.
				switch (status.type)
				{
					case ClanStatusItem.RANK:
						if(userStatus.getUserStatus(gid) != ClanUserStatus.NONE)
						{
							// The reset to NONE is started without listening on its Out signal;
							// only the rank command's completion finishes this command.
							_dismissStatusHandle();
						}
						_setRankHandle();
						break;
					case ClanStatusItem.STATUS:
						_setStatusHandle();
						break;
				}
			}
		}

		private void _setRankHandle()
		{
			_setRank = injector.GetInstance(typeof(ComClan_SetRank)) as ComClan_SetRank;
			_setRank.gid = gid;
			_setRank.rank = status.id;
			_setRank.Out.addOnce(_onSetRankCompleted);
			_setRank.execute();
		}

		private void _dismissStatusHandle()
		{
			_setStatus = injector.GetInstance(typeof(ComClan_SetStatus)) as ComClan_SetStatus;
			_setStatus.targetGid = gid;
			_setStatus.targetStatus = ClanUserStatus.NONE;
			_setStatus.execute();
		}

		private void _setStatusHandle()
		{
			_setStatus = injector.GetInstance(typeof(ComClan_SetStatus)) as ComClan_SetStatus;
			_setStatus.targetGid = gid;
			_setStatus.targetStatus = status.id;
			_setStatus.Out.addOnce(_onSetStatusCompleted);
			_setStatus.execute();
		}

		private void _onSetStatusCompleted(string key)
		{
			isAccess = _setStatus.isAccess;

			_execute_complete(key);
		}

		private void _onSetRankCompleted(string key)
		{
			isAccess = _setRank.isAccess;

			_execute_complete(key);
		}

		override public void reset()
		{
			base.reset();

			if (_getData != null)
			{
				_getData.reset();
			}
			_getData = null;

			if(_setStatus != null)
			{
				_setStatus.reset();
			}
			_setStatus = null;

			if (_setRank != null)
			{
				_setRank.reset();
			}
			_setRank = null;
		}
	}
}
