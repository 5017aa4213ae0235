/*
 * Base class for clan data blocks that are read from a byte buffer and later merged into a live
 * copy. fromBuffer reads an int clan id and a boolean flag. When the flag is set, it clears
 * isDefaultInfo and hands the rest of the buffer to the subclass's _fromBuffer; otherwise it calls
 * toDefault, which marks the data as default. updateData merges another instance through the
 * subclass's _updateData and then notifies listeners of updateSgn.
 */
using Brirerix.items;
using org.osflash.signals;
using UnityEngine;

namespace Brirerix.modules.clan.data
{
	public class ClanData_Base
	{
		private int _clanId;

		private bool _isDefaultInfo;

		private Signal _updateSgn;

		public ClanData_Base()
		{ }

		public virtual int clanId
		{
			get
			{ return this._clanId; }
			set
			{ this._clanId = value; }
		}

		public virtual bool isDefaultInfo
		{
			get
			{ return this._isDefaultInfo; }
		}

		public virtual Signal updateSgn
		{
			get
			{
				// The signal is created lazily on first access.
				if(this._updateSgn == null)
					this._updateSgn = new Signal();

				return this._updateSgn;
			}
		}

		public virtual void fromBuffer(ByteArray buffer)
		{
			this._clanId = buffer.ReadInt();
			bool hasInfo = buffer.ReadBoolean();

			if(hasInfo)
			{
				this._isDefaultInfo = false;
				// Only the subclass's _fromBuffer consumes the remaining bytes, so its read order
				// defines the rest of the layout.
				this._fromBuffer(buffer);
			}
			else
			{
				this.toDefault();
			}
		}

		public virtual void toDefault()
		{
			this._isDefaultInfo = true;
			this._toDefault();
		}

		protected virtual void _toDefault()
		{ }

		protected virtual void _fromBuffer(ByteArray buffer)
		{ }


		public virtual void updateData(ClanData_Base data)
		{
			this._updateData(data);
			// The update is dispatched even if _updateData changed nothing.
			this._dispatchUpdate();
		}

		protected virtual void _dispatchUpdate()
		{
			// If nobody has read updateSgn yet, no signal exists and nothing is dispatched.
			if(this._updateSgn != null)
			{
				this._updateSgn.dispatch();
			}
		}


		protected virtual void _updateData(ClanData_Base data)
		{ }
	}
}
