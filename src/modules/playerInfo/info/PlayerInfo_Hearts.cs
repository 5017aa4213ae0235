/*
 * Holds a player's heart count from the server buffer and exposes it as a hearts resource
 * ItemPoint.
 */
using Brirerix.items;
using Brirerix.modules.storage.model;

namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_Hearts : PlayerInfo_Base, IPlayerInfo_Resource
	{
		private int _hearts;

		public PlayerInfo_Hearts(int gid) : base(gid)
		{
		}

		public virtual int hearts
		{
			get
			{
				return _hearts;
			}
			set
			{
				// Setting the same count is silent; a change dispatches updatedSgn.
				if (this._hearts == value)
				{
					return;
				}
				this._hearts = value;
				this._updateInfo();
			}
		}

		public virtual ItemPoint resource
		{
			get
			{
				return new ItemPoint(ItemType.RESOURCE, ResID.HEARTS, hearts);
			}
		}

		public override void toDefault()
		{
			// Zeroes the count before base.toDefault notifies listeners.
			this._hearts = 0;
			base.toDefault();
		}

		public override void fromBuffer(ByteArray buffer)
		{
			this._hearts = buffer.ReadInt();
			this._infoAdded();
		}
	}
}
