using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.modules.den.data
{
	/// <summary>
	/// One option of a hire: how long it lasts and what it costs.
	/// </summary>
	public class DenHirePosInfo
	{
		public int index;
		public int time;
		public List<ItemPoint> cost;
		public string ui;
	}
}
