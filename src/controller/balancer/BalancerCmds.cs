/*
 * Maps every IBalancerCmds call onto one balancer command. The injector supplies the command, Init
 * stores the gid and any other arguments, and execute runs it at once. The caller does no checks
 * of its own, so each command checks the balancer's state and lock itself and silently does
 * nothing when they don't fit.
 */
using Brirerix.objects.cmds;
using Brirerix.userData;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.balancer {
	/// <summary>
	/// Facade that takes a fresh command from the injector for each call and runs it at once.
	/// </summary>
	public class BalancerCmds : IBalancerCmds {
		[Inject] public IInjector Injector;
		[Inject] public UserProxy UserProxy;

		public void InitModule() { Injector.GetInstance<CmdBalancerInit>().execute(); }
		public void ActivateBalancer(int gid) { Injector.GetInstance<CmdBalancerActivate>().Init(gid).execute(); }

		/// <summary>
		/// Runs two commands in turn for the same gid: the subscription removal first, then the
		/// removal command.
		/// </summary>
		public void DeactivateBalancer(int gid) {
			Injector.GetInstance<CmdBalancerRemoveSubscribe>().Init(gid).execute();
			Injector.GetInstance<CmdBalancerRemove>().Init(gid).execute();
		}

		/// <summary>
		/// Always uses the current user's gid, so a click acts only on the user's own balancer.
		/// </summary>
		public void BalancerClick() { Injector.GetInstance<CmdBalancerClick>().Init(UserProxy.Gid).execute(); }
		public void GetNewOrder(int gid) { Injector.GetInstance<BalancerGetOrder>().Init(gid).execute(); }
		public void SlotLoad(int gid, int slotIndex, RectTransform slotRect = null) { Injector.GetInstance<BalancerSlotLoad>().Init(gid, slotIndex, slotRect).execute(); }
		public void CompleteOrder(int gid) { Injector.GetInstance<BalancerCompleteOrder>().Init(gid).execute(); }
		public void GetAward(int gid) { Injector.GetInstance<BalancerGetAward>().Init(gid).execute(); }
		public void CollectFinalAward(int gid, int awardIndex) { Injector.GetInstance<BalancerCollectAward>().Init(gid, awardIndex).execute(); }
		public void ForceCollectAward(int gid, int awardIndex, RectTransform dropPosition) { Injector.GetInstance<BalancerForceCollectAward>().Init(gid, awardIndex, dropPosition).execute(); }
		public void ActualTime(int gid) { Injector.GetInstance<BalancerActualTime>().Init(gid).execute(); }
		public void Skip(int gid) { Injector.GetInstance<BalancerSkipTime>().Init(gid).execute(); }
	}
}
