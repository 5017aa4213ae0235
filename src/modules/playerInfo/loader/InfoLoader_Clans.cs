/*
 * Loader for clan info. The local player gets an injected, initialised PlayerInfo_ClansUser. Other
 * players get a PlayerInfo_ClansBase filled through the clans bridge rather than the shared srv
 * bridge.
 */
using System.Collections.Generic;
using Brirerix.modules.playerInfo.info;
using Brirerix.net.bridge;
using org.osflash.signals;

namespace Brirerix.modules.playerInfo.loader
{
	public class InfoLoader_Clans : InfoLoader_ServerBase
	{
		[Mivotix.Di.Inject] public INetBridge_Clans SrvClans;

		public InfoLoader_Clans() : base("clan")
		{

		}

		protected override IPlayerInfo _factoryMethod_userData( int gid )
		{
			var info = new PlayerInfo_ClansUser(gid);

			injector.InjectInto(info);

			info.init();

			return info;
		}

		protected override IPlayerInfo _factoryMethod( int gid )
		{
			return new PlayerInfo_ClansBase(gid);
		}

		protected override Promise<ByteArray> _getServerInfo( List<int> gids )
		{
			return SrvClans.GetClanId(gids);
		}
	}
}
