/*
 * Exposes the box crafting calls. Each method creates one numbered SR request from its slot and
 * box arguments, sends it through the base class's _request and returns that request's COMPLETE
 * promise, so results arrive asynchronously.
 */
namespace Brirerix.net.bridge {
	using System.Collections.Generic;
	using Brirerix.items;
	using Brirerix.model.box;
	using Brirerix.net.sock.requests.data_request.box;
	using org.osflash.signals;

	public class NetBridge_Box : NetBridge_Base, INetBridge_Box {
		public NetBridge_Box() {
		}

		public Promise<bool, int, List<BoxSlotModel>> Init() {
			return this._request(
				new SR_2100_BoxInit()
			).COMPLETE;
		}

		public Promise<bool> Activate() {
			return this._request(
				new SR_2101_BoxActivate()
			).COMPLETE;
		}

		public Promise<bool> StartCraft(int slotIndex, int boxId) {
			return this._request(
				new SR_2102_BoxStartCraft(slotIndex, boxId)
			).COMPLETE;
		}

		public Promise<int> ActualCraft(int slotIndex, int boxId) {
			return this._request(
				new SR_2103_BoxActualCraft(slotIndex, boxId)
			).COMPLETE;
		}

		public Promise<int, ItemPoint> SkipCraft(int slotIndex, int boxId, ItemPoint cost) {
			return this._request(
				new SR_2104_BoxSkipCraft(slotIndex, boxId, cost)
			).COMPLETE;
		}

		/// <summary>
		/// Sends the force-start request for the same slot and box pair that StartCraft takes, but
		/// its promise yields an ItemPoint rather than a bool.
		/// </summary>
		public Promise<ItemPoint> ForseStartCraft(int slotIndex, int boxId) {
			return this._request(
				new SR_2105_BoxForceStartCraft(slotIndex, boxId)
			).COMPLETE;
		}

		public Promise<List<ItemPoint>> Collect(int slotIndex, int boxId) {
			return this._request(
				new SR_2106_BoxCollectCraft(slotIndex, boxId)
			).COMPLETE;
		}
	}
}
