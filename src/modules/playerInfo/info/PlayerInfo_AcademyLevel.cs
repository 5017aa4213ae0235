/*
 * Holds a player's academy level, read from the server buffer, and exposes it as a resource.
 */
using Brirerix.items;

namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_AcademyLevel : PlayerInfo_Base, IPlayerInfo_Resource
	{
		private int _academyLevel;
		private bool _isActivate;

		public PlayerInfo_AcademyLevel(int gid) : base(gid)
		{
		}

		public virtual int academyLevel
		{
			get
			{
				// Once activated, the stored level is shifted by one, so a buffer value of 0 reads
				// as 1. An unloaded or default record reads 0.
				return (_isActivate ? _academyLevel + 1 : 0);
			}
		}

		public virtual ItemPoint resource
		{
			get
			{
				return new ItemPoint(0, 1112, academyLevel);
			}
		}

		public virtual bool isActivate
		{
			get
			{
				return _isActivate;
			}
		}

		public override void toDefault()
		{
			_academyLevel = 0;
			_isActivate = false;
			base.toDefault();
		}

		public override void fromBuffer(ByteArray buffer)
		{
			_academyLevel = buffer.ReadShort();
			_isActivate = true;
			_infoAdded();
		}
	}
}
