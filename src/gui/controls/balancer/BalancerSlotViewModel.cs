/*
 * Data for one balancer order slot: the owner gid, the slot index, the slot model and its
 * on-screen rect.
 */
using Brirerix.model.balancer;
using UnityEngine;

namespace Brirerix.gui.controls.balancer
{
	public class BalancerSlotViewModel
	{
		public int BalancerGid;
		public int slotIndex;
		public RectTransform SlotRect;
		public BalancerSlot BalancerSlot;
	}
}
