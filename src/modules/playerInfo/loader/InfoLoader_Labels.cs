/*
 * Loader for player labels. The local player gets a PlayerInfo_LabelsUser that reads the labels
 * manager. Other players get a PlayerInfo_Labels parsed from the labels bridge's GetPlayerLabels
 * response.
 */
using System.Collections.Generic;
using Brirerix.modules.playerInfo.info;
using Brirerix.net.bridge;
using org.osflash.signals;

namespace Brirerix.modules.playerInfo.loader
{
	public class InfoLoader_Labels : InfoLoader_ServerBase
	{
		[Mivotix.Di.Inject] public INetBridge_Labels SrvLabels;
		
		public InfoLoader_Labels() : base("labels")
		{
		}

		protected override IPlayerInfo _factoryMethod_userData( int gid )
		{
			var info = new PlayerInfo_LabelsUser(gid);

			// Injection must come before init, because init reads the injected labels manager.
			injector.InjectInto(info);

			info.init();

			return info;
		}

		protected override IPlayerInfo _factoryMethod( int gid )
		{
			return new PlayerInfo_Labels(gid);
		}

		protected override Promise<ByteArray> _getServerInfo( List<int> gids )
		{
			return SrvLabels.GetPlayerLabels(gids);
		}
	}
}
