/*
 * Base record for one player's info: tracks the loaded and default flags and notifies listeners
 * through a lazily created updatedSgn.
 */
using org.osflash.signals;

namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_Base : IPlayerInfo, IGidLink
	{
		protected bool _hasInfo;
		protected bool _isDefault;
		private Signal _updatedSgn;
		protected int _gid = -1;

		public PlayerInfo_Base(int gid)
		{
			_gid = gid;
		}

		public virtual int gid
		{
			get
			{
				return _gid;
			}
		}

		public virtual bool hasInfo
		{
			get
			{
				return _hasInfo;
			}
		}

		public virtual bool isDefault
		{
			get
			{
				return _isDefault;
			}
		}

		public virtual Signal updatedSgn
		{
			get
			{
				if (_updatedSgn == null)
				{
					_updatedSgn = new Signal();
				}
				return _updatedSgn;
			}
		}

		/// <summary>
		/// Sets hasInfo before dispatching, so listeners see the record as loaded.
		/// </summary>
		protected virtual void _infoAdded()
		{
			_hasInfo = true;
			_updateInfo();
		}

		protected virtual void _updateInfo()
		{
			if (_updatedSgn != null)
			{
				_updatedSgn.dispatch();
			}
		}

		public virtual void fromBuffer(ByteArray buffer)
		{
		}

		public virtual void toUpdate()
		{
			_hasInfo = false;
		}

		/// <summary>
		/// Marks the record default and reports it loaded. Subclasses reset their fields before
		/// calling this, so listeners see the reset values.
		/// </summary>
		public virtual void toDefault()
		{
			_isDefault = true;
			_infoAdded();
		}

		public virtual bool isUpdatable()
		{
			return true;
		}
	}
}
