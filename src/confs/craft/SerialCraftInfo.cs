/*
 * Main-module config for serial crafting: a gnome asset link, the linked craft group id, store
 * capacity, opened slot count and the closed-slot entries.
 */
using Brirerix.items;
using Brirerix.gui.utils;
using System.Collections.Generic;

namespace Brirerix.confs.craft
{
    public class SerialCraftInfo: MainModuleInfo
    {
		public AssetLink Gnom;
		public int CraftGroupId;
		public int StoreCapacity = 0;
		public int OpenedSlots;
		
		public List<ItemPoint> ClosedSlots = new List<ItemPoint>();

        public SerialCraftInfo()
        {

		}
	}

}
