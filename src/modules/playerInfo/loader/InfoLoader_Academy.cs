/*
 * Loader for academy level info. The local player gets an injected and initialised
 * PlayerInfo_AcademyLevelUser; other players get a PlayerInfo_AcademyLevel filled from the
 * GetAcademyLevel response.
 */
using System.Collections.Generic;
using Brirerix.modules.playerInfo.info;
using org.osflash.signals;

namespace Brirerix.modules.playerInfo.loader
{
	public class InfoLoader_Academy : InfoLoader_ServerBase
	{
		public InfoLoader_Academy() : base("academy")
		{
		}

		protected override IPlayerInfo _factoryMethod_userData( int gid )
		{
			var info = new PlayerInfo_AcademyLevelUser(gid);

			// Injection runs first so that the injected members are already set when init runs.
			injector.InjectInto(info);

			info.init();

			return info;
		}

		protected override IPlayerInfo _factoryMethod( int gid )
		{
			return new PlayerInfo_AcademyLevel(gid);
		}

		protected override Promise<ByteArray> _getServerInfo( List<int> gids )
		{
			return srv.GetAcademyLevel(gids);
		}
	}
}
