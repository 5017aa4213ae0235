/*
 * Checkpoint bridge: Init promises a list of checkpoints, while updates and removals return
 * nothing.
 */
using Brirerix.confs;
using Brirerix.net.bridge;

using System.Collections.Generic;

using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public interface INetBridge_Scripts : INetBridge
	{
		
		Promise<List<CheckPoint>> Init();
		void CheckPointUpdate(CheckPoint checkPoint);
		void CheckPointRemove(CheckPoint checkPoint);
		
		
	}
}
