/*
 * Loader for one rating table. The tag passed to the constructor is the rating key sent with every
 * GetRatingInfo request. The local player gets the same plain PlayerInfo_Rating as everyone else,
 * without injection.
 */
using System.Collections.Generic;
using Brirerix.modules.playerInfo.info;
using org.osflash.signals;

namespace Brirerix.modules.playerInfo.loader
{
	public class InfoLoader_Rating : InfoLoader_ServerBase
	{
		public InfoLoader_Rating( string ratingKey ) : base(ratingKey)
		{
		}

		protected override IPlayerInfo _factoryMethod_userData( int gid )
		{
			return _factoryMethod(gid);
		}

		protected override IPlayerInfo _factoryMethod( int gid )
		{
			return new PlayerInfo_Rating(gid);
		}

		protected override Promise<ByteArray> _getServerInfo( List<int> gids )
		{
			return srv.GetRatingInfo(tag, gids);
		}
	}
}
