/*
 * Tightens the ready check so that the current user must also be in a clan, and exposes the clan
 * id from the state info, or -1 when there is no state info.
 */
using Brirerix.modules.clan.data;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
	public class ComClanIsClanned : ComClanReady
	{
		public ComClanIsClanned()
		{
		}

		public int clanId
		{
			get
			{
				ClansStateInfo info = this.clans.stateInfo;
				int? value = info == null ? null : (int?)info.clanId;
				return value.HasValue ? value.Value : -1;
			}
		}

		override protected bool _isValidate()
		{
			bool isValidate = base._isValidate();
			if(!isValidate)
				return false;

			return this.clans.stateInfo.inClan;
		}

	}

}
