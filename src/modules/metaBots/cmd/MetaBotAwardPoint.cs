using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.modules.metaBots.cmd
{
	/// <summary>
	/// One click on a meta-bot: how many award units it gives and which.
	/// </summary>
	public class MetaBotAwardPoint
	{
		public int awardsCount;
		public List<ItemPoint> awards = new List<ItemPoint>();
	}
}
