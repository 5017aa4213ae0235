/*
 * Reads clan state live from ClansMng instead of a buffer. It reports no clan and no access until
 * the module is Ready.
 */
using Brirerix.modules.clan;
using org.osflash.signals;
using Mivotix.Di;
using System;

namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_ClansUser : PlayerInfo_ClansBase
	{
		[Inject]
		public ClansMng clans;

		public PlayerInfo_ClansUser(int gid) : base(gid)
		{
		}

		public override int clanId
		{
			get
			{
				return (clans.ModuleState == ModuleStates.Ready) ? clans.stateInfo.clanId : -1;
			}
		}

		public override bool clanAccessed
		{
			get
			{
				return clans.ModuleState == ModuleStates.Ready && clans.stateInfo.isAccess;
			}
		}

		/// <summary>
		/// hasInfo turns true only when ReadySignal fires after this call; later clan updates then
		/// re-signal.
		/// </summary>
		public virtual void init()
		{
			clans.ReadySignal.addOnce(new Action(this._clansAlreadyAccessed));
		}

		private void _clansAlreadyAccessed()
		{
			clans.stateInfo.clanUpdateSgn.add(new Action(this._updateInfo));
			_infoAdded();
		}

		public override bool isUpdatable()
		{
			return false;
		}
	}
}
