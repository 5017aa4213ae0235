/*
 * Loader for reputation. The local player gets an injected PlayerInfo_ReputationUser that follows
 * the resource store; other players get a PlayerInfo_Reputation read from GetReputation.
 */
using System.Collections.Generic;
using Brirerix.modules.playerInfo.info;
using org.osflash.signals;

namespace Brirerix.modules.playerInfo.loader
{
	public class InfoLoader_Reputation : InfoLoader_ServerBase
	{
		public InfoLoader_Reputation() : base("reputation")
		{
		}

		protected override IPlayerInfo _factoryMethod_userData( int gid )
		{
			var info = new PlayerInfo_ReputationUser(gid);

			// init subscribes to the injected resource signals, so injection must come first.
			injector.InjectInto(info);

			info.init();

			return info;
		}

		protected override IPlayerInfo _factoryMethod( int gid )
		{
			return new PlayerInfo_Reputation(gid);
		}

		protected override Promise<ByteArray> _getServerInfo( List<int> gids )
		{
			return srv.GetReputation(gids);
		}
	}
}
