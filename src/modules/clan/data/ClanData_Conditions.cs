
/*
 * Join conditions of a clan: a type plus minimum level, reputation and academy level. In a buffer,
 * after the base clan id and flag, the fields are a byte type, a short level, an int reputation
 * and a short academy level. toBuffer writes only these four fields. isAvaliableConditions
 * compares a user's values against the conditions, and _updateData copies all four fields from
 * another conditions instance.
 */
namespace Brirerix.modules.clan.data
{
	public class ClanData_Conditions : ClanData_Base
	{
		private int _type;

		//conditions
		private int _level;
		private int _reputation;
		private int _academyLevel;

		public ClanData_Conditions()
		{ }

		public virtual int level
		{
			get
			{ return this._level; }
			set
			{
				// The equality guard only skips a redundant assignment; the setters raise no
				// event.
				if(value == this._level) return;
				this._level = value;
			}
		}

		public virtual int reputation
		{
			get
			{ return this._reputation; }
			set
			{
				if(value == this._reputation) return;
				this._reputation = value;
			}
		}

		public virtual int academyLevel
		{
			get
			{ return this._academyLevel; }
			set
			{
				if(value == this._academyLevel) return;
				this._academyLevel = value;
			}
		}

		public virtual int type
		{
			get
			{ return this._type; }
			set
			{
				if(this._type == value) return;
				this._type = value;
			}
		}

		/// <summary>
		/// The write order matches the read order in _fromBuffer; changing one without the other
		/// breaks the layout.
		/// </summary>
		public virtual void toBuffer(ByteArray buffer)
		{
			buffer.WriteByte(this._type);
 
			buffer.WriteShort(this._level);
			buffer.WriteInt(this._reputation);
			buffer.WriteShort(this._academyLevel);
		}

		public virtual bool isAvaliableConditions(int level, int academyLevel, int repa)
		{
			// A negative stored level or reputation never passes. For example, conditions of level
			// 10, reputation 500 and academy 2 accept a user at level 12, academy 3 and reputation
			// 600, but reject a user at level 8.
			return this.level >= 0 && this.level <= level
				&& academyLevel >= this._academyLevel
				&& this.reputation >= 0 && this.reputation <= repa;
		}

		override protected void _fromBuffer(ByteArray buffer)
		{
			base._fromBuffer(buffer);

			this._type = buffer.ReadByte();

			this._level = buffer.ReadShort();
			this._reputation = buffer.ReadInt();
			this._academyLevel = buffer.ReadShort();
		}

		override protected void _toDefault()
		{
			base._toDefault();
		}

		override protected void _updateData(ClanData_Base data)
		{
			base._updateData(data);

			ClanData_Conditions castedData = data as ClanData_Conditions;
			// Data of any other type is ignored here, although updateData still dispatches the
			// update signal.
			if(castedData == null)
				return;

			this.type = castedData.type;
			this.level = castedData.level;
			this.reputation = castedData.reputation;
			this.academyLevel = castedData.academyLevel;
		}
	}
}
