/*
 * Links a player gid with a rating key, an index and that player's info object.
 */
namespace Brirerix.modules.playerInfo.info
{
	public class RatingItem : IGidLink
	{
		private int _gid;
		private string _ratingKey;
		private int _index;
		private IPlayerInfo _info;

		public RatingItem()
		{
		}

		public virtual int gid
		{
			get { return _gid; }
			set { _gid = value; }
		}

		public virtual string ratingKey
		{
			get { return _ratingKey; }
			set { _ratingKey = value; }
		}

		public virtual int index
		{
			get { return _index; }
			set { _index = value; }
		}

		public virtual IPlayerInfo info
		{
			get { return _info; }
			set { _info = value; }
		}

		public virtual PlayerInfo_Rating target_info
		{
			// Safe cast that gives null when info is not a PlayerInfo_Rating.
			get { return _info as PlayerInfo_Rating; }
		}
		
		public virtual int rating
		{
			// Gives 0 when no info is set.
			get { return info != null ? (info as PlayerInfo_Rating).rating : 0; }
		}
	}
}
