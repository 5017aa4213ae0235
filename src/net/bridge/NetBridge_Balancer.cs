/*
 * Exposes the balancer feature's server calls. Each method wraps its arguments in a numbered SR
 * request object, passes it to the base class's _request and returns that object's completion
 * promise, so results arrive asynchronously. The update signal works differently: it comes from a
 * callback object that is registered once, on first read, and then kept in a field. NetBridge_Base
 * decides whether a request goes to the DATA channel or is imitated locally.
 */
namespace Brirerix.net.bridge {
	using System.Collections.Generic;
	using Brirerix.items;
	using Brirerix.model.balancer;
	using Brirerix.net.requests.data_requests.balancer;
	using Brirerix.net.sock.requests.data_request.balancer;
	using org.osflash.signals;

	public class NetBridge_Balancer : NetBridge_Base, INetBridge_Balancer {
		/// <summary>
		/// Holds the single callback registered for pushed balancer updates; stays null until
		/// UserBalancerUpdated is first read.
		/// </summary>
		SR_1511_BalancerUser_Updated _updated;
		public NetBridge_Balancer() {
		}

		public Signal<int, BalancerModel> UserBalancerUpdated {
			get {
				// Registration happens only on the first read, so repeated reads share one
				// callback and one signal. Listeners receive no updates until some code has read
				// this property.
				if (this._updated == null) {
					this._updated = this._registerCallback(new SR_1511_BalancerUser_Updated());
				}
				return this._updated.COMPLETE;
			}
		}

		public Promise<List<BalancerModel>> Init() {
			return this._request(new SR_1500_BalancerInit()).COMPLETE;
		}

		public Promise<int, bool> Activate(int moduleId) {
			return this._request(new SR_1501_BalancerActivate(moduleId)).COMPLETE;
		}

		public Promise<int, BalancerOrder> GetOrder(int moduleId) {
			return this._request(new SR_1502_BalancerGetOrder(moduleId)).COMPLETE;
		}

		public Promise<int, int> ActualTime(int moduleId) {
			return this._request(new SR_1503_BalancerActualTime(moduleId)).COMPLETE;
		}

		public Promise<int, ItemPoint> SkipTime(int moduleId, ItemPoint cost) {
			return this._request(new SR_1504_BalancerSkipTime(moduleId, cost)).COMPLETE;
		}

		public Promise<int, int, bool> LoadSlot(int moduleId, int slotIndex) {
			return this._request(new SR_1505_BalancerLoadSlot(moduleId, slotIndex)).COMPLETE;
		}

		public Promise<int> StartHandle(int moduleId) {
			return this._request(new SR_1506_BalancerStartHandle(moduleId)).COMPLETE;
		}

		public Promise<int, List<BalancerAward>> UpdateAward(int moduleId) {
			return this._request(new SR_1507_BalancerUpdateAward(moduleId)).COMPLETE;
		}

		public Promise<int, List<ItemPoint>, int, int> GetAward(int moduleId, int awardIndex) {
			return this._request(new SR_1508_BalancerGetAward(moduleId, awardIndex)).COMPLETE;
		}

		public Promise<int, List<BalancerModel>> UserAddSubscription(int gid) {
			return this._request(new SR_1509_BalancerUser_AddSub(gid)).COMPLETE;
		}

		public Promise UserRemoveSubscription(int gid) {
			// Unlike the other calls, this returns COMPLETE_BASE, a non-generic promise that
			// carries no typed result values.
			return this._request(new SR_1510_BalancerUser_RemoveSub(gid)).COMPLETE_BASE;
		}

		public Promise<ItemPoint, List<ItemPoint>, int, int> ForceGetAward(int balancerModelId, int index) {
			return this._request(new SR_1512_BalancerForceGetAward(balancerModelId, index)).COMPLETE;
		}
	}
}
