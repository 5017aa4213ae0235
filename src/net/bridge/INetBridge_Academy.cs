/*
 * Academy server calls that return Promises: loading init state, activating, opening a box at a
 * given level and star count, and upgrading an item.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.academy;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public interface INetBridge_Academy : INetBridge
	{
		Promise<List<ItemPoint>> OpenBox(int currentLevel, int currentStars);

		Promise<bool> GetUpgrade(int itemId);

		Promise<bool> Activate();

		Promise<bool, int, int, List<AcademyItemStateModel>> Init();
	}
}
