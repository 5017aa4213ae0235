/*
 * User-message bridge: Init promises message states, Handle by message uid promises items, and
 * ReceivedClb signals incoming message states.
 */
using Brirerix.items;
using Brirerix.modules.userMessages.data;
using Brirerix.net.bridge;
using System.Collections.Generic;

using org.osflash.signals;

namespace Brirerix.net.bridge 
{
	public interface INetBridge_UserMessages : INetBridge
	{
		
		Signal<UMStateInfo> ReceivedClb { get; }
		
		Promise<List<UMStateInfo>> Init();
		Promise<List<ItemPoint>> Handle(int messageUid);
		
	}
}
