/*
 * Reputation count for one player, read from a server buffer as a single int. It is also exposed
 * as an ItemPoint through resource.
 */
using Brirerix.items;

namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_Reputation : PlayerInfo_Base, IPlayerInfo_Resource
	{
		private int _reputation;

		public PlayerInfo_Reputation(int gid) : base(gid)
		{
		}

		public virtual int reputation
		{
			get { return _reputation; }

			set
			{
				// Assigning the current value does not fire _updateInfo.
				if ( _reputation == value )
					return;

				_reputation = value;

				_updateInfo();
			}
		}

		public virtual ItemPoint resource
		{
			get { return new ItemPoint(0, 22, reputation); }
		}

		public override void toDefault()
		{
			_reputation = 0;

			base.toDefault();
		}

		public override void fromBuffer( ByteArray buffer )
		{
			_reputation = buffer.ReadInt();

			_infoAdded();
		}
	}
}
