/*
 * Main module data for a builder: its slot list and a button link string.
 */
using System.Collections.Generic;
using Brirerix.confs;

namespace Brirerix.gameObjs.builders
{
	public class BuilderInfo : MainModuleInfo
	{
		public List<BuilderSlotInfo> Slots { get; } = new List<BuilderSlotInfo>();

		public string BtnLink { get; set; }

		/// <summary>
		/// Linear search by slot index; it returns the first match, or null when none matches.
		/// </summary>
		public BuilderSlotInfo GetSlot(int index)
		{
			foreach (BuilderSlotInfo slotInfo in Slots)
			{
				if (slotInfo.index == index)
				{
					return slotInfo;
				}
			}
			return null;
		}
	}
}
