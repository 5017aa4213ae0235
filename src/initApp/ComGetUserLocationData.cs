/*
 * Requests the initial map data from the server, stores it as
 * LocationModule.InitialUserLocationData, and moves the object uid counter past the last uid in
 * use before completing.
 */
using Glib.commands;
using Brirerix.locations;
using Brirerix.model.proxy;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.initApp
{
	public class ComGetUserLocationData : ProgressCommand
	{
		[Inject]
		public ILocationModule LocationModule;
		[Inject]
		public INetBridge_Utils NetBridge;
		[Inject]
		public BrirerixObjectProxy BrirerixObjectProxy;

		public override void execute()
		{
			base.execute();

			NetBridge.MapInit().addOnce(_initComplete);
		}

		private void _initComplete(MapData mapData, int lastUid)
		{
			LocationModule.InitialUserLocationData = mapData;
			// The counter only ever rises. NextObjectUid 10 with lastUid 15 becomes 16; with
			// lastUid 5 it stays 10.
			if (BrirerixObjectProxy.NextObjectUid <= lastUid)
			{
				BrirerixObjectProxy.NextObjectUid = lastUid + 1;
			}

			_execute_complete();
		}
	}
}
