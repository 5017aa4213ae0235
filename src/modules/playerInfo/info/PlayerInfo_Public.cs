/*
 * Public profile data for one player: app version, level and last action. The values are read from
 * a server buffer or reset to defaults.
 */
namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_Public : PlayerInfo_Base
	{
		protected int _appVer;
		protected int _level;
		protected int _lastAction;

		public PlayerInfo_Public(int gid) : base(gid)
		{
		}

		public virtual int level
		{
			get { return _level; }
		}

		public virtual int appVer
		{
			get { return _appVer; }
		}

		public virtual int lastAction
		{
			get { return _lastAction; }
		}

		public override void toDefault()
		{
			_appVer = -1;
			_level = 0;
			_lastAction = 0;

			base.toDefault();
		}

		public override void fromBuffer(ByteArray buffer)
		{
			// The read order must match the server buffer: an int, then a short, then an int.
			_appVer = buffer.ReadInt();
			_level = buffer.ReadShort();
			_lastAction = buffer.ReadInt();

			_infoAdded();
		}
	}
}
