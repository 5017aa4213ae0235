/*
 * Rep module bridge: promises for init state, activation, upgrade by item id, opening a box for
 * items, and getting decor.
 */
using Brirerix.modules.rep.data;
using Brirerix.items;
using Brirerix.net.bridge;

using org.osflash.signals;

using System.Collections.Generic;

namespace Brirerix.net.bridge 
{
	public interface INetBridge_Rep : INetBridge
	{
		Promise<RepStateInfo> Init();
		Promise<bool> Activate();
		Promise<bool> GetUpgrade( int itemId );
		Promise<List<ItemPoint>> OpenBox();
		Promise GetDecor( int itemId );
	}
} 
