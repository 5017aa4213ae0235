/*
 * Shop bridge: buying a game object at a list of deploy positions promises a uint list, and buying
 * a good by id promises the items received.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.net.bridge;
using Brirerix.net.sock;
using Brirerix.net.sock.requests;
using Brirerix.objects.cmds;
using Brirerix.model.deploy;

using org.osflash.signals;


namespace Brirerix.net.bridge 
{
	public interface INetBridge_Shop : INetBridge
	{
		
		
		
		Promise<List<uint>> BuyGameObjects(int objectId, List<DeployPosition> positions);
		Promise<List<ItemPoint>> BuyItems(int goodId);
		
	}
}
