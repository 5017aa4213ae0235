/*
 * Main-module config for crafting: its craft group, slot counts and slot list. The store is always
 * disabled for it.
 */
using System;
using System.Collections.Generic;
using Brirerix.model.proxy.recipes;
using Brirerix.gui.utils;

namespace Brirerix.confs.craft
{
	public class CraftInfo: MainModuleInfo
	{
		public CraftGroupInfo CraftGroup {get;set;}
		public int SlotsCount {get;set;}
		public int OpenSlotsCount {get;set;}
		public readonly List<CraftSlotInfo> Slots = new List<CraftSlotInfo>();

		public override bool StoreEnable { get {return false;} }

		public CraftInfo()
		{
		}

        /// <summary>
        /// With strong set, an index outside 0..Slots.Count-1 throws an ArgumentException naming
        /// the index and the count; otherwise it returns null. Example: with 3 slots,
        /// GetSlot(3,false) returns null.
        /// </summary>
        public CraftSlotInfo GetSlot(int index, bool strong = true)
        {
            if (index < 0 || index >= Slots.Count)
            {
                if (strong)
                {
                    throw new System.ArgumentException("invalid slot index : " + index + " (slots count : " + Slots.Count + ")");
                }
                else
                {
                    return null;
                }
            }
            return Slots[index];
        }
	}
}
