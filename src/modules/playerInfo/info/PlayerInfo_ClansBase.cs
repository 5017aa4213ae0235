/*
 * Holds a player's clan id, read from the server buffer; -1 means no clan.
 */
namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_ClansBase : PlayerInfo_Base
	{
		private bool _clanAccessed;
		private int _clanId = -1;

		public PlayerInfo_ClansBase(int gid) : base(gid)
		{
		}

		public virtual int clanId
		{
			get
			{
				return _clanId;
			}
			set
			{
				// Only a real change dispatches updatedSgn; setting the same id is silent.
				if (_clanId == value)
				{
					return;
				}
				_clanId = value;
				_updateInfo();
			}
		}

		public virtual bool inClan
		{
			get
			{
				return !(clanId == -1);
			}
		}

		public virtual bool clanAccessed
		{
			get
			{
				return _clanAccessed;
			}
		}

		public override void toDefault()
		{
			_clanId = -1;
			_clanAccessed = false;
			base.toDefault();
		}

		public override void fromBuffer(ByteArray buffer)
		{
			_clanAccessed = true;
			// The id is read as a 32-bit int, after which the record reports itself loaded.
			_clanId = buffer.ReadInt();
			_infoAdded();
		}
	}
}
