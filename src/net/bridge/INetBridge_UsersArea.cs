/*
 * Users-area bridge with promises for the init state, activation and sending a friend list.
 */
using Brirerix.modules.users_area.data;
using Brirerix.model.account;
using Brirerix.net.bridge;

using org.osflash.signals;

using System.Collections.Generic;

namespace Brirerix.net.bridge
{
	public interface INetBridge_UsersArea : INetBridge
	{
		Promise<UsersArea_StateInfo> Init();
		
		Promise<bool> Activate();
		
		Promise<bool> SendFriends( List<Pid> friends );
	}
}
