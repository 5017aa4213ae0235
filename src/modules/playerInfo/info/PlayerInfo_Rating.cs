/*
 * Rating and current and previous places for one player, read from a server buffer. Both places
 * start at -1.
 */
namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_Rating : PlayerInfo_Base
	{
		private int _rating;
		private int _currentPlace = -1;
		private int _previosPlace = -1;

		public PlayerInfo_Rating(int gid) : base(gid)
		{
		}

		public virtual int rating
		{
			get { return _rating; }

			set
			{
				// Equal values return early, so _updateInfo fires only on a real change. The
				// currentPlace setter fires on every assignment, and the previosPlace setter never
				// fires.
				if ( _rating == value )
					return;

				_rating = value;

				_updateInfo();
			}
		}

		public virtual int currentPlace
		{
			get { return _currentPlace; }

			set
			{
				_currentPlace = value;

				_updateInfo();
			}
		}

		public virtual int previosPlace
		{
			get { return _previosPlace; }
			set { _previosPlace = value; }
		}

		public override void fromBuffer( ByteArray buffer )
		{
			base.fromBuffer(buffer);

			_rating = buffer.ReadInt();
			_currentPlace = buffer.ReadInt();
			_previosPlace = buffer.ReadInt();

			_infoAdded();
		}
	}
}
