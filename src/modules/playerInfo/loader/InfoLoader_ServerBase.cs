/*
 * Loader that fetches data from the server. _loadInfo asks the subclass for a buffer promise. When
 * that promise delivers its single result, the per-player records are parsed into the cached info
 * objects, and the gids that were answered are passed to _loadComplete.
 */
using System;
using System.Collections.Generic;
using Glib.utils;
using Brirerix.modules.playerInfo.info;
using Mivotix.Di;
using org.osflash.signals;

namespace Brirerix.modules.playerInfo.loader
{
	public class InfoLoader_ServerBase : InfoLoader_Base
	{
		[Inject] public Brirerix.net.bridge.INetBridge_PlayerInfo srv;

		public InfoLoader_ServerBase( string tag ) : base(tag)
		{
		}

		protected virtual Promise<ByteArray> _getServerInfo( List<int> gids )
		{
			throw new Exception("Method should be override!");
		}

		protected override void _loadInfo( List<int> gids )
		{
			_getServerInfo(gids).addOnce(_onLoaded);
		}

		private void _onLoaded( ByteArray buffer )
		{
			var gids = new List<int>();

			IPlayerInfo info = null;
			var gid = 0;

			// Record layout: a short count, then for each player an int gid and a flag. A true
			// flag means a payload follows for fromBuffer; a false flag resets the info with
			// toDefault.
			for ( int count = buffer.ReadShort(); count > 0; count-- )
			{
				gid = buffer.ReadInt();

				info = _store.Get(gid);
				if ( info != null )
				{
					if ( buffer.ReadBoolean() )
						info.fromBuffer(buffer);
					else
						info.toDefault();
				}
				else
				{
					// Every gid in the response must already have been cached by getInfo.
					throw new Exception("info==null!");
				}

				gids.Add(gid);
			}

			_loadComplete(gids);
		}
	}
}
