/*
 * Loader for public profile info. The local player gets a PlayerInfo_PublicUser driven by live
 * level and time data; other players get a PlayerInfo_Public read from GetPublicInfo.
 */
using System.Collections.Generic;
using Brirerix.modules.playerInfo.info;
using org.osflash.signals;

namespace Brirerix.modules.playerInfo.loader
{
	public class InfoLoader_Public : InfoLoader_ServerBase
	{
		public InfoLoader_Public() : base("public")
		{
		}

		protected override IPlayerInfo _factoryMethod_userData( int gid )
		{
			var info = new PlayerInfo_PublicUser(gid);

			injector.InjectInto(info);

			info.init();

			return info;
		}

		protected override IPlayerInfo _factoryMethod( int gid )
		{
			return new PlayerInfo_Public(gid);
		}

		protected override Promise<ByteArray> _getServerInfo( List<int> gids )
		{
			return srv.GetPublicInfo(gids);
		}
	}
}
