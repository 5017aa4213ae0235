using UnityEngine;

namespace Brirerix.controller.balancer {
	/// <summary>
	/// Balancer commands, each keyed by the gid of the user whose balancer it acts on.
	/// </summary>
	public interface IBalancerCmds {
		void InitModule();
		void ActivateBalancer(int gid);
		void DeactivateBalancer(int gid);
		void BalancerClick();
		void GetNewOrder(int gid);
		void SlotLoad(int gid, int slotIndex, RectTransform slotRect = null);
		void CompleteOrder(int gid);
		void GetAward(int gid);
		void CollectFinalAward(int gid, int awardIndex);
		void ForceCollectAward(int gid, int awardIndex, RectTransform dropPosition);
		void ActualTime(int gid);
		void Skip(int gid);
	}
}
